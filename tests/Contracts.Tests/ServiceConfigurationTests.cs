/*
 * Exercises ServiceConfiguration on the machine's real settings file. It saves the file's bytes
 * and deletes the file, then checks that reading writes the defaults. It writes changes and reads
 * them back with a second instance, and checks that a foreign XML root makes reading fail; the
 * original file is restored at the end.
 */
using System.IO;
using System.ServiceModel;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.Contracts;
using NationalInstruments.VeriStand.Internal;
using Xunit;

namespace Contracts.Tests
{
    public class ServiceConfigurationTests
    {
        [Fact]
        public void MissingFileGetsDefaultsAndChangesAreReadBack()
        {
            string path = ServiceConfiguration.FullPath;
            byte[] before = File.Exists(path) ? File.ReadAllBytes(path) : null;
            try
            {
                // File.Delete does nothing when the file is missing, so the test also runs on a
                // machine with no settings file.
                File.Delete(path);
                var config = new ServiceConfiguration();
                config.ReadConfiguration();
                Assert.True(File.Exists(path));
                // Defaults in order: server 2039, server streaming 2042, project 2041, model
                // wrapper 2043.
                Assert.Equal(new uint[] { 2039, 2042, 2041, 2043 },
                    new[] { config.ServerPortNumber, config.ServerStreamingPortNumber, config.ProjectPortNumber, config.MdlWrapPortNumber });
                Assert.Equal(TransferMode.Streamed, config.TcpStreaming.TransferMode);
                Assert.Equal(TransferMode.Buffered, config.TcpBinding.TransferMode);
                Assert.Contains("/" + VersionInformation.MajorString + "/", config.ServerURIBase);

                config.ProjectPortNumber = 3000;
                config.PipeStreaming.MaxConnections = 7;
                config.WriteConfiguration();
                // A fresh instance rereads the file, so the asserts below test what was written,
                // not what config holds in memory; unchanged settings such as PipeStreaming's
                // transfer mode must also survive the rewrite.
                var other = new ServiceConfiguration();
                other.ReadConfiguration();
                Assert.Equal(3000u, other.ProjectPortNumber);
                Assert.Equal(7, other.PipeStreaming.MaxConnections);
                Assert.Equal(TransferMode.Streamed, other.PipeStreaming.TransferMode);
                Assert.Equal(int.MaxValue, other.TcpBinding.ReaderQuotas.MaxArrayLength);
                Assert.Equal(config.MdlWrapURIBase, other.MdlWrapURIBase);

                File.WriteAllText(path, "<NotAConfiguration/>");
                var ex = Assert.Throws<VeriStandException>(() => new ServiceConfiguration().ReadConfiguration());
                Assert.Equal(ErrorCode.NIErrorServiceConfigurationReadFailure, ex.ErrorCode);
            }
            finally
            {
                // A null snapshot means no file existed before, so the one the test created is
                // deleted again.
                if (before == null)
                    File.Delete(path);
                else
                    File.WriteAllBytes(path, before);
            }
        }
    }
}
