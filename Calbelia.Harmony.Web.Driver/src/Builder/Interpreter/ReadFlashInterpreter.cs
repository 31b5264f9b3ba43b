namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Context;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;
    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// ROMBuilder logic: prepare the ROM: read flash.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interpreter.ReadFlashInterpreter")]
    public sealed class ReadFlashInterpreter : IInterpreter
    {
        /// <summary>
        ///  constant for the readflash element
        /// </summary>
        public const string ConstantReadFlashInterpreter = "readflashinterpreter";

        /// <summary>
        ///  constant for the readflashvalues element
        /// </summary>
        private const string ConstantReadFlashValues = "readflashvalues";

        /// <summary>
        ///  constant for the totaldatasize element
        /// </summary>
        private const string ConstantTotalDataSize = "totaldatasize";

        /// <summary>
        ///  constant for the chunksize element
        /// </summary>
        private const string ConstantChunkSize = "chunksize";

        /// <summary>
        ///  constant for the setkey element
        /// </summary>
        private const string ConstantSetKey = "setkey";

        /// <summary>
        ///  constant for the appendkey element
        /// </summary>
        private const string ConstantAppendKey = "appendkey";

        /// <summary>
        ///  constant for the packetsize element
        /// </summary>
        private const string ConstantPacketSize = "packetsize";

        /// <summary>
        ///  constant for the header element
        /// </summary>
        private const string ConstantHeader = "header";

        /// <summary>
        ///  constant for the sortbyte element
        /// </summary>
        private const string ConstantSortByte = "sortbyte";

        /// <summary>
        ///  constant for the numberoffinalpackets element
        /// </summary>
        private const string ConstantNumberOfFinalPackets = "numberoffinalpackets";

        /// <summary>
        /// Perform ReadFlash attributes and children initialization.
        /// </summary>
        /// <param name="readFlashTemplate">The xml node containing the read flash tags.</param>
        /// <param name="context">Information about the command being built.</param>
        /// <param name="parser">Instance of any other parser, not used by this method.</param>
        void IInterpreter.PrepareRomData(XElement readFlashTemplate, ICommandContext context, IParser parser)
        {
              // The readflashvalues child is required; every size and key below is read from its
              // attributes.
              XElement value = readFlashTemplate.Element(ConstantReadFlashValues);
              if (value == null)
              {
                  throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "ReadFlashInterpreter: PrepareROMData: The element {0} was not found!", ConstantReadFlashValues));
              }

              ReadFlashWriter readFlash = new ReadFlashWriter();
              DependencyManager manager = context.DependencyManager;

              // When both setkey and appendkey are present, appendkey is read second and wins for
              // both key type and key value.
              XAttribute attrSetKey = value.Attribute(ConstantSetKey);
              if (attrSetKey != null)
              {
                  readFlash.SetKeyType("set");
                  readFlash.Key = manager.EvaluateVariable(attrSetKey.Value);
              }

              XAttribute attrAppendKey = value.Attribute(ConstantAppendKey);
              if (attrAppendKey != null)
              {
                  readFlash.SetKeyType("append");
                  readFlash.Key = manager.EvaluateVariable(attrAppendKey.Value);
              }

              // At least one of the two key attributes must be present, otherwise the read has
              // nothing to store into.
              if (attrSetKey == null && attrAppendKey == null)
              {
                  throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "ReadFlashInterpreter: Both xml elements were not found: {0} {1}", ConstantSetKey, ConstantAppendKey));
              }

              XAttribute attrTotalDataSize = GetAttribute(value, ConstantTotalDataSize);
              string totalDataSizeString = manager.EvaluateVariable(attrTotalDataSize.Value);
              var totalDataSize = StringUtility.StringToNumber(totalDataSizeString);

              XAttribute attrPacketSize = GetAttribute(value, ConstantPacketSize);
              string packetSizeString = manager.EvaluateVariable(attrPacketSize.Value);
              int packetSize = StringUtility.StringToNumber(packetSizeString);

              XAttribute attrHeader = GetAttribute(value, ConstantHeader);
              string headerString = manager.EvaluateVariable(attrHeader.Value);
              int header = StringUtility.StringToNumber(headerString);

              int finalPackets, chunkSize;
              // Only the append form splits the read into chunks and adds extra final packets; the
              // set form reads everything as one chunk with one final packet.
              if (attrAppendKey != null)
              {
                  XAttribute attrNumberOfFinalPackets = GetAttribute(value, ConstantNumberOfFinalPackets);
                  string numberOfFinalPacketsString = manager.EvaluateVariable(attrNumberOfFinalPackets.Value);
                  finalPackets = StringUtility.StringToNumber(numberOfFinalPacketsString);

                  XAttribute attrChunkSize = GetAttribute(value, ConstantChunkSize);
                  // Chunk size is computed as an expression, unlike the other attributes, which
                  // are plain variable lookups.
                  string chunkSizeString = manager.CalculateExpression(attrChunkSize.Value);
                  chunkSize = StringUtility.StringToNumber(chunkSizeString);
              }
              else
              {
                  finalPackets = 1;
                  chunkSize = totalDataSize;
              }

              // Each pass takes up to chunkSize bytes. For example, a total of 300 with chunk 128
              // gives chunks of 128, 128 and 44. A total of zero still produces one empty chunk,
              // because the loop body runs before the test.
              do
              {
                  int currentChunk = 0;
                  // A chunk size of zero or less would never shrink the remainder below it, so the
                  // whole remainder falls into the else branch in a single pass.
                  if (chunkSize > 0 && totalDataSize > chunkSize )
                  {
                      currentChunk = chunkSize;
                      totalDataSize = totalDataSize - chunkSize;
                  }
                  else
                  {
                      currentChunk = totalDataSize;
                      totalDataSize = 0;
                  }

                  ReadFlashData readFlashData = new ReadFlashData();

                  // This call fills the chunk's read locations; the final packets are added on top
                  // only after it returns.
                  int numPackets = CalculateNumPacketsForData(currentChunk, header, packetSize, readFlashData);

                  // add finalPacket after CalculateNumPacketsForData!!!
                  readFlashData.ExpectedNumberOfPackets = Convert.ToString(numPackets + finalPackets, CultureInfo.CurrentCulture);

                  readFlash.AddData(readFlashData);
              }
              while (totalDataSize > 0);

              // The receive packet's expected count is taken from the writer after all chunks have
              // been added.
              context.ReceivePacket.ExpectedNumberOfPackets = readFlash.ExpectedNumberOfPackets;
              context.ReceivePacket.ReadFlash = readFlash;
        }

        /// <summary>
        /// Locates and returns an Xml Attribute instance.
        /// </summary>
        /// <param name="element">Parent element that should contain the attribute.</param>
        /// <param name="attrName">Name of attribute to find.</param>
        /// <returns>Instance of the attribute requested.</returns>
        private static XAttribute GetAttribute(XElement element, string attrName)
        {
            // A missing attribute is treated as a build error rather than a default, so every
            // required size must be present in the template.
            XAttribute attr = element.Attribute(attrName);
            if (attr == null)
            {
                throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "PacketInterpreter: invalid xml element: {0}", attrName));
            }

            return attr;
        }

        /// <summary>
        /// Calculates the number of packets that need to be sent based on the packet size, header, and data size.
        /// Each read location will be added to the readflash class in this method.
        /// </summary>
        /// <param name="totalDataSize">Total data size that needs to be read back.</param>
        /// <param name="header">Number of bytes for the header to be read back.</param>
        /// <param name="packetSize">size of packet that will receive the data.</param>
        /// <param name="readFlashData">Instance of read flash that will hold all the read locations.</param>
        /// <returns>The number of packets that need to be sent the device.</returns>
        private static int CalculateNumPacketsForData(int totalDataSize, int header, int packetSize, ReadFlashData readFlashData)
        {
            // Calculate maximum data that can be returned in one read packet.
            int maxPacketData = packetSize - header;

            // Calculate the initial packet needed; for example if the data size is 108 bytes and the max data there
            // can be returned in one packet is 64 bytes then it would be 108 % 64 = 44 which would be 44 bytes back
            // in a packet that is right-aligned. We will add anything under the 64 first and subtract it from the total data size.
            // This will give a multiple of 64 which which we we will subtract and calculate the numPackets.
            int dataSmallerThanMaxPacket = totalDataSize % maxPacketData;
            // For example, 108 bytes with 64 per packet gives 44 remaining bytes and 1 full
            // packet. A packetSize equal to header makes maxPacketData zero, and the modulo then
            // throws.
            int numPackets = (totalDataSize - dataSmallerThanMaxPacket) / maxPacketData;
            for (int i = 0; i < numPackets; i++)
            {
                ReadLocationData rld = new ReadLocationData(i, header, maxPacketData);
                readFlashData.ReadLocations.Add(rld);
            }

            // Calculate the last packet, which may not be able to hold the entire smaller than chunk data, so we will
            // handle it outside of the above loop (i.e., not during the for statement).
            while (dataSmallerThanMaxPacket > 0)
            {
                // The remainder may need several smaller packets. Each pass takes the largest line
                // size that fits, and the loop ends once the remainder reaches zero.
                int currentSmallDataSize = CalculateCurrentPacketDataSize(dataSmallerThanMaxPacket, header, packetSize);
                dataSmallerThanMaxPacket -= currentSmallDataSize;

                // Partial packets continue the index numbering after the full packets.
                ReadLocationData rld = new ReadLocationData(numPackets, header, currentSmallDataSize);
                readFlashData.ReadLocations.Add(rld);
                numPackets++;
            }

            return numPackets;
        }

        /// <summary>
        /// Examines the size of the header and packet to determine the actual amount of data that can be read back per packet.
        /// </summary>
        /// <param name="partialSize">Size of the data that should be sent in the partial data packet.</param>
        /// <param name="header">The number of bytes that make up the header of the read back packet.</param>
        /// <param name="packetSize">The overall size of the packet to be sent back.</param>
        /// <returns>The number of bytes in the partial data packet read back, right-aligned.</returns>
        private static int CalculateCurrentPacketDataSize(int partialSize, int header, int packetSize)
        {
            int maxPacketData = packetSize - header;
            int currentSmallDataSizeForPacket = partialSize;

            // The result is capped at what a single packet can carry.
            if (currentSmallDataSizeForPacket > maxPacketData)
            {
                currentSmallDataSizeForPacket = maxPacketData;
            }
            else if (packetSize > 16)
            {
                // The following were straight ported values from a MatLab script, where the sizes are
                // 8 or greater (which go from 8 to 64).
                // Check the actual partial data size to see if one of the line sizes fits nicely.
                // All data must end up being right aligned.
                if (partialSize >= 64 - header)
                {
                    // For example, with a 4-byte header and 50 bytes left, 50 is at least 28, so
                    // 28 bytes are taken now and the rest is read by the next pass.
                    currentSmallDataSizeForPacket = 64 - header;
                }
                else if (partialSize >= 32 - header)
                {
                    currentSmallDataSizeForPacket = 32 - header;
                }
                else if (partialSize >= 16 - header)
                {
                    currentSmallDataSizeForPacket = 16 - header;
                }
                else if (currentSmallDataSizeForPacket >= 8 - header)
                {
                    currentSmallDataSizeForPacket = 8 - header;
                }
            }

            return currentSmallDataSizeForPacket;
        }
    }
}
