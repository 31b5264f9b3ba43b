/*
 * Unit tests for the remote driver: firmware packages, expressions, repeats, rom commands, error
 * mapping and downloads. Firmware packages are built in memory as zip archives by Zip from a
 * Data.xml and an ezhex file, then read by HfwOneFile and HarmonyFirmware. Rom XML is parsed into
 * commands whose sets write attributes back onto the OperationBase they were parsed for. The
 * download tests use loopback TcpListeners, either answering nothing or closed, and bound every
 * wait with a timeout so a hang fails the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Builder.File;
using Calbelia.Harmony.Web.Driver.Builder.Helper;
using Calbelia.Harmony.Web.Driver.Builder.Hid;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Builder.Molson;
using Calbelia.Harmony.Web.Driver.Download;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Utility;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class DriverTests
    {
        /// <summary>
        /// The skin id 15 becomes the package's skin id, and the order element's ID 2 becomes its
        /// file's region id, as the first two tests assert.
        /// </summary>
        const string DataXml = "<DATA><Skin>15</Skin><ORDER_ELEMENT ID=\"2\"><NAME>main.ezhex</NAME><RESET>true</RESET></ORDER_ELEMENT></DATA>";
        /// <summary>
        /// A header declaring a checksum of -1 and a data size of 4, then the four data bytes after
        /// CRLF; the first two tests load it unchanged, so a checksum of -1 passes.
        /// </summary>
        static readonly string EzHex = "<INFORMATION><CHECKSUM>-1</CHECKSUM><BINARYDATASIZE>4</BINARYDATASIZE></INFORMATION>\r\nABCD";

        /// <summary>
        /// Builds a zip archive in memory with one ASCII entry per name and text pair, in the order
        /// given.
        /// </summary>
        static byte[] Zip(params (string name, string text)[] entries)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipOutputStream(ms))
            {
                foreach (var e in entries)
                {
                    zip.PutNextEntry(new ZipEntry(e.name));
                    byte[] b = Encoding.ASCII.GetBytes(e.text);
                    zip.Write(b, 0, b.Length);
                }
            }
            // The bytes are read after the using block so that the archive's closing records are
            // written; MemoryStream.ToArray still works once the stream is closed.
            return ms.ToArray();
        }

        [Fact]
        public void AnHfwPackageYieldsItsEzHexFileForTheSkin()
        {
            // The child's binary data is the hex of the whole ezhex file, header included, not
            // just its four data bytes.
            IHarmonyFile file = new HfwOneFile("sth.hfw", Zip(("Data.xml", DataXml), ("main.ezhex", EzHex)));
            Assert.Contains("15", file.Config.SkinIds);
            IHarmonyFile child = Assert.Single(file.Children);
            Assert.IsType<EzHexFile>(child);
            Assert.Equal("2", child.Config.Properties["regionid"]);
            Assert.Equal(ByteUtility.BytesToHexString(Encoding.ASCII.GetBytes(EzHex)), child.GetBinaryData());
        }

        [Fact]
        public void HarmonyFirmwareWalksItsOrderElements()
        {
            var firmware = new HarmonyFirmware(Zip(("Data.xml", DataXml), ("main.ezhex", EzHex)));
            Assert.Equal(1, firmware.NumberOfFiles);
            Assert.Equal(new List<string> { "15" }, firmware.Intended);
            // The extension comes from the order element's file name and the region id from its
            // ID; Data holds the file's raw bytes.
            IOrderElement element = firmware.LoadCurrentFile(0);
            Assert.Equal("ezhex", element.Extension);
            Assert.Equal("2", element.RegionId);
            Assert.Equal(EzHex, Encoding.ASCII.GetString(element.Data));
            // Index 1 is past the only order element.
            Assert.Throws<RomBuildException>(() => firmware.LoadCurrentFile(1));
        }

        [Fact]
        public void EzHexChecksTheDeclaredDataSize()
        {
            // Declares five data bytes where only ABCD's four follow.
            var bad = Encoding.ASCII.GetBytes(EzHex.Replace(">4<", ">5<"));
            var e = Assert.Throws<RomBuildException>(() => new EzHexFile(null, bad));
            Assert.Equal("DS3003", e.Code);
        }

        [Fact]
        public void EzHexChecksTheDeclaredChecksumOfItsData()
        {
            // 105 ^ 'A' ^ 'B' ^ 'C' ^ 'D' = 109
            Assert.NotNull(new EzHexFile(null, Encoding.ASCII.GetBytes(EzHex.Replace(">-1<", ">109<"))));
            // One more than the 109 the data gives.
            var e = Assert.Throws<RomBuildException>(() => new EzHexFile(null, Encoding.ASCII.GetBytes(EzHex.Replace(">-1<", ">110<"))));
            Assert.Equal("DS3004", e.Code);
        }

        [Fact]
        public void CalcExpressionPairsNestedBrackets()
        {
            // The inner bracket is worked first: 1+2 = 3, then 3*3 = 9; the empty dictionary
            // supplies no variables.
            Assert.Equal("9", CalcExpression.GetValue("((1+2)*3)", new Dictionary<string, string>()));
        }

        /// <summary>Chained subtractions and divisions run left to right, and * and / before + and -.</summary>
        [Fact]
        public void CalcExpressionRunsLeftToRightWithTimesAndDividesFirst()
        {
            var none = new Dictionary<string, string>();
            // Right to left this would be 8-(2-1) = 7.
            Assert.Equal("5", CalcExpression.GetValue("8-2-1", none));
            // Right to left this would be 8/(2/2) = 8.
            Assert.Equal("2", CalcExpression.GetValue("8/2/2", none));
            Assert.Equal("10", CalcExpression.GetValue("2*3+4", none));
            // Worked strictly left to right this would be (2+3)*4 = 20.
            Assert.Equal("14", CalcExpression.GetValue("2+3*4", none));
        }

        /// <summary>A hid repeat's index takes each of its increments in turn, the last one repeating.</summary>
        [Fact]
        public void AHidRepeatTakesItsIncrementsInTurn()
        {
            // Trace: start at 0, +1 gives 1, +2 gives 3, then the last increment, 2, repeats: 5,
            // 7, 9; the next, 11, ends the loop.
            var repeat = new HidRepeatDefinition("0", "1,2", "10");
            var indices = new List<int>();
            // The loop has no initializer because the repeat keeps its own cursor.
            for (; repeat.Index < repeat.Length; repeat.MoveNext())
            {
                indices.Add(repeat.Index);
            }
            Assert.Equal(new[] { 0, 1, 3, 5, 7, 9 }, indices);
        }

        /// <summary>A molson repeat interpreter, to read a repeat element's attributes.</summary>
        class RepeatInterpreter : MolsonRepeatInterpreter
        {
            /// <summary>
            /// Makes the base class's ParseRepeatAttributes callable from the test.
            /// </summary>
            public IRepeatDef Parse(XElement repeat, ICommandContext context) { return ParseRepeatAttributes(repeat, context); }
        }

        /// <summary>A repeat's data that the magic section gives is what is aligned to its region's size.</summary>
        [Fact]
        public void ARepeatAlignsTheMagicSectionsData()
        {
            var manager = new DependencyManager();
            // Resolves region.id to 1, which picks the alignment section's region of id 1 and size
            // 4.
            manager.AddResolvedDependency("region.id", "1");
            var template = XDocument.Parse("<template><remotedescription><magicsection length='2' architectureid='1'><bytes position='0' length='1'>0x5A</bytes></magicsection>" +
                "<alignmentsection><region id='1' size='4'/></alignmentsection></remotedescription></template>");
            var description = new RemoteDescription(template, Remote(), manager);
            var context = new CommandContext(XElement.Parse("<commandbuild id='c' width='64'/>"), new OperationContext(manager, description));
            IRepeatDef repeat = new RepeatInterpreter().Parse(XElement.Parse("<repeat initial='0' increment='1' length='4' data='0102'/>"), context);
            // Four bytes, the region's size: the magic section's 5A, then zeros; the repeat's own
            // 0102 does not appear.
            Assert.Equal("5A000000", repeat.GetData());
        }

        [Fact]
        public void ZipUtilReadsEntriesByNameAndRefusesMissingOnes()
        {
            byte[] zip = Zip(("Data.xml", DataXml));
            // The entry is found under a name of different case.
            Assert.Equal(DataXml, ZipUtil.ReadZipEntryAsString("DATA.XML", zip));
            // Assert.Throws needs exactly Exception here, not a subtype.
            Assert.Throws<Exception>(() => ZipUtil.ReadZipEntryAsByteArray("other.bin", zip));
        }

        [Fact]
        public void HarmonyConfigReadsOptionsWithDefaults()
        {
            var config = new HarmonyConfig(XDocument.Parse(
                "<CONFIGURATION><CONFIGOPTION><KEY>size</KEY><VALUE>12</VALUE></CONFIGOPTION><CONFIGOPTION><KEY>reset</KEY><VALUE>1</VALUE></CONFIGOPTION></CONFIGURATION>"));
            // A present key's VALUE is parsed as a number; a missing key gives the default passed
            // in.
            Assert.Equal(12, config.OptionAsNumber("size", 0));
            Assert.Equal(7, config.OptionAsNumber("missing", 7));
            // The value 1 reads as true.
            Assert.True(config.OptionAsBoolean("reset", false));
        }

        // A generated rom of one command, which sends 0102 and sets fw from bytes 1-2 of the packet at packetIndex.
        private static Command ParseCommandSettingFwFromPacket(OperationBase operation, string packetIndex)
        {
            // packetIndex is spliced into the set's packet index; position 1 and length 2 pick the
            // second and third bytes of that packet.
            var rom = XDocument.Parse(
                "<rom version='0.9'><operation><commands><command name='c' timeout='100' message='m' waitforreboot='false'>" +
                "<send><packets><packet>0102</packet></packets></send>" +
                "<receive packets='1'><sets><set key='arg::fw'><packets><packet index='" + packetIndex + "'><position>1</position><length>2</length></packet></packets></set></sets></receive>" +
                "</command></commands></operation></rom>");
            var commands = new List<Command>();
            // Parse appends to the list; Assert.Single fails unless exactly one command came out.
            operation.RomManager.Parse(rom, commands);
            return Assert.Single(commands);
        }

        [Fact]
        public void AGeneratedRomBecomesCommandsWhoseSetsFillTheOperation()
        {
            var operation = new OperationBase(null, null, "test");
            Command command = ParseCommandSettingFwFromPacket(operation, "0");
            Assert.Equal(new[] { "0102" }, command.SendingPackets);
            Assert.Equal(1, command.ReceivingPacketNumber);
            // Of AA BB CC DD, bytes 1 and 2 are BB and CC.
            command.AddReceivingPacket("AABBCCDD");
            // The command is marked returned, as on a reply, before its post actions run.
            command.Status = Command.ConstantStatusReturned;
            command.ProcessPostActions();
            Assert.Equal("BBCC", operation.GetAttribute("fw"));
        }

        [Fact]
        public void ASetFromTheLastPacketFollowsThePacketCountEachTime()
        {
            var operation = new OperationBase(null, null, "test");
            Command command = ParseCommandSettingFwFromPacket(operation, "-1");
            // Index -1 means the last packet received: after the first it is AABBCCDD, giving
            // BBCC; after the second it is 11223344, giving 2233, not the first packet again.
            foreach (var (packet, value) in new[] { ("AABBCCDD", "BBCC"), ("11223344", "2233") })
            {
                command.AddReceivingPacket(packet);
                command.Status = Command.ConstantStatusReturned;
                command.ProcessPostActions();
                Assert.Equal(value, operation.GetAttribute("fw"));
            }
        }

        [Fact]
        public void TheLiveDesktopServiceClientReachesThePageScriptOfAPageWithoutIt()
        {
            var client = new DesktopServiceClient();
            // With no page hosting the client, Initialize fails on the page script call, and the
            // message names Eval.
            var e = Assert.Throws<InvalidOperationException>(() => client.Initialize());
            Assert.Contains("Eval", e.Message);
        }

        [Fact]
        public void DriverErrorsMapToTheRemoteErrorKeysShownToTheUser()
        {
            var error = new OperationException(OperationException.ConstantErrDs5008, "engine");
            // The exception's code is read back as DS5008 and mapped to the communication key.
            Assert.Equal("DS5008", DsErrorCodes.ParseErrorCode(error));
            Assert.Equal(RemoteErrorKeys.Communication, DsErrorToWebErrorMap.GetRemoteErrorKey(DsErrorCodes.ParseErrorCode(error)));
            Assert.True(DsErrorCodes.IsOperationCanceled(new Calbelia.Harmony.Web.Driver.Operation.OperationCanceledException()));
            // An unknown code throws rather than falling back to a default key.
            Assert.Throws<ArgumentOutOfRangeException>(() => DsErrorToWebErrorMap.GetRemoteErrorKey("DS0000X"));
        }

        /// <summary>A plugged-in remote of skin 15, as the desktop service describes it.</summary>
        static IExtendedUnit Remote()
        {
            // The pairs are separated by ";;"; bcd_version_number 15 gives the skin, and both
            // report lengths are 64.
            return UnitFactory.CreateUnit(new UnitIdentifier("bcd_version_number=15;;output_report_length=64;;input_report_length=64"));
        }

        static DownloadRomTemplateTask TemplateDownload(string address)
        {
            return new DownloadRomTemplateTask(Remote(), new RomTemplate("Setup", "1.0.0"), new Uri(address));
        }

        /// <summary>A template's reply that is in before the worker waits for it still ends the wait.</summary>
        [Fact]
        public void ADownloadWhoseReplyCameBeforeTheWaitEndsIt()
        {
            // No work is started, so nothing is sent to this address.
            var task = TemplateDownload("http://127.0.0.1:8122/RomData.svc");
            task.OnCompleted();
            // The wait runs on a pool thread bounded at five seconds, so a completion signal that
            // was lost fails the test instead of hanging it.
            Assert.True(System.Threading.Tasks.Task.Run(task.WaitToBeCompleted).Wait(5000));
        }

        /// <summary>A template service on an https address is asked over TLS, and its failure ends the download.</summary>
        [Fact]
        public void AnHttpsTemplateAddressIsAskedForOverTls()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var task = TemplateDownload("https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/RomData.svc");
                // DoWork runs on a pool thread so that the test can accept its connection
                // meanwhile.
                var work = System.Threading.Tasks.Task.Run(() => task.DoWork(null, null));
                var accept = listener.AcceptTcpClientAsync();
                Assert.True(accept.Wait(10000));
                using (TcpClient client = accept.Result)
                {
                    Assert.Equal(0x16, client.GetStream().ReadByte()); // a TLS handshake record
                }
                // Disposing the client without any reply breaks the handshake, which must still
                // end the work.
                Assert.True(work.Wait(10000));
                Assert.Null(task.Template.Template);
            }
            finally
            {
                // Stopped in finally so the port is released even when an assertion fails.
                listener.Stop();
            }
        }

        /// <summary>An operation whose data its service fails to give fails, and the download ends.</summary>
        [Fact]
        public void AnOperationWhoseDataDownloadFailsFails()
        {
            // Opening and at once closing a listener yields a port nothing listens on, so the data
            // download is refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            IExtendedUnit unit = Remote();
            unit.OperationData.DataUri = new Uri("http://127.0.0.1:" + port + "/RomData.svc");
            var operation = new OperationBase(unit, null, "upgrade");
            var task = new DownloadOperationDataTask(operation);
            Assert.True(System.Threading.Tasks.Task.Run(() => task.DoWork(null, null)).Wait(10000));
            // The completion step is run by hand after DoWork; the operation's failed status is
            // checked only after it.
            task.RunWorkerCompleted(null, null);
            Assert.True(operation.HasFailed());
            Assert.Equal(OperationBase.ConstantStatusFailed, operation.Status);
        }
    }
}
