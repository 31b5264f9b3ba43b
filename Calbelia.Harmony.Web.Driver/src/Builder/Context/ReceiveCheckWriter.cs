/*
 * Turns each added check into a check element that is appended straight to the root, in the order
 * the checks were added, and returns that root. Each check names its expected value and one packet
 * location by index, position and length. Operator and operand become attributes only when they
 * are present.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Builder.Helper;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    public sealed class ReceiveCheckWriter : IWriter
    {
        public const string ConstantCheck = "check";
        public const string ConstantValue = "value";
        public const string ConstantPackets = "packets";
        public const string ConstantPacket = "packet";
        public const string ConstantIndex = "index";
        public const string ConstantPosition = "position";
        public const string ConstantLength = "length";
        public const string ConstantOperator = "operator";
        public const string ConstantOperand = "operand";

        private List<CheckValues> m_CheckList = new List<CheckValues>();
        public void AddCheck(CheckValues bytes)
        {
            m_CheckList.Add(bytes);
        }

        /// <summary>
        /// Exposes the same list that AddCheck fills, so later additions show up through it.
        /// </summary>
        public IEnumerable<CheckValues> Checks
        {
            get { return m_CheckList; }
        }

        XElement IWriter.WriteRomData(XElement generatedRom)
        {
            foreach (CheckValues item in m_CheckList)
            {
                // Value and Index go into attributes, so both must be non-null.
                XElement check = new XElement(ConstantCheck,
                    new XAttribute(ConstantValue, item.Value),
                    new XElement(ConstantPackets,
                        new XElement(ConstantPacket,
                            new XAttribute(ConstantIndex, item.Index),
                            new XElement(ConstantPosition, item.Position),
                            new XElement(ConstantLength, item.Length))));

                // A null operator or operand leaves its attribute out, since XAttribute would
                // reject a null value.
                if (item.Operator != null)
                {
                    check.Add(new XAttribute(ConstantOperator, item.Operator));
                }

                if (item.Operand != null)
                {
                    check.Add(new XAttribute(ConstantOperand, item.Operand));
                }

                generatedRom.Add(check);
            }
            return generatedRom;
        }
    }
}
