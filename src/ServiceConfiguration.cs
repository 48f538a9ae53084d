/*
 * Holds the service's endpoint settings and persists them as an XML file under the common
 * application-data folder. The first read of Singleton builds an instance and calls
 * ReadConfiguration. ReadConfiguration deserializes the file into a temporary object and copies
 * each field across, or writes defaults when the file is missing. Reads and writes hold a
 * system-wide named mutex so processes don't touch the file at once. Any failure is rethrown as
 * VeriStandException carrying only the original message.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.Contracts
{
    /// <summary>
    /// XmlSerializer writes these public fields using the implicit parameterless constructor, so
    /// adding a public field adds it to the file.
    /// </summary>
    [XmlRoot("ServiceConfiguration")]
    [Serializable]
    public class ServiceConfiguration
    {
        public PipeBindingSettings PipeBinding;
        public PipeBindingSettings PipeStreaming;
        public TcpBindingSettings TcpBinding;
        public TcpBindingSettings TcpStreaming;
        public string ServerURIBase;
        public string ProjectURIBase;
        public string MdlWrapURIBase;
        public uint ServerPortNumber;
        public uint ServerStreamingPortNumber;
        public uint ProjectPortNumber;
        public uint MdlWrapPortNumber;
        public bool UseDynamicPortNumbers;
        public bool UseServiceLocatorForStaticPortNumbers;
        public bool UseGrpc;
        public uint OperationTimeoutMinutes;

        #region Singleton
        /// <summary>
        /// Lazy's default thread-safe mode runs Create once even when threads race on first access,
        /// and an exception from Create is cached and rethrown on later accesses.
        /// </summary>
        private static readonly Lazy<ServiceConfiguration> _singleton = new Lazy<ServiceConfiguration>(Create);
        public static ServiceConfiguration Singleton { get { return _singleton.Value; } }

        private static ServiceConfiguration Create()
        {
            ServiceConfiguration ret = new ServiceConfiguration();
            ret.ReadConfiguration();
            return ret;
        }
        #endregion

        #region Variables

        /// <summary>
        /// Built on every access from the application-data folder, so the path is not cached.
        /// </summary>
        public static string FullPath
        {
            get
            {
                return DirectoryUtilities.CommonApplicationData + @"\Environment Settings\" + "NIVeristandService.xml";
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// XmlSerializer cannot fill an existing object, so the file is read into a new instance
        /// and its fields are copied onto this one.
        /// </summary>
        public void ReadConfiguration()
        {
            try
            {
                ServiceConfiguration config;
                FileInfo fileInfo = new FileInfo(FullPath);
                // The existence check happens before the mutex is taken.
                if (fileInfo.Exists)
                {
                    using (Mutex m = GetConfigurationFileAccessMutex())
                    {
                        m.WaitOne();
                        try
                        {
                            // FileShare.Read allows other readers while this one is open.
                            using (FileStream reader = new FileStream(FullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {                                
                                XmlSerializer serializer = new XmlSerializer(typeof(ServiceConfiguration));                                
                                config = (ServiceConfiguration)serializer.Deserialize(reader);
                            }
                        }
                        finally
                        {
                            // Released in finally so a deserialization error cannot leave the
                            // mutex held; the using block then disposes the handle.
                            m.ReleaseMutex();
                        }
                    }
                    // The copy list must name every persisted field; a field left out here stays
                    // at its default even when the file sets it.
                    PipeBinding = config.PipeBinding;
                    TcpBinding = config.TcpBinding;
                    TcpStreaming = config.TcpStreaming;
                    PipeStreaming = config.PipeStreaming;
                    ProjectPortNumber = config.ProjectPortNumber;
                    ProjectURIBase = config.ProjectURIBase;
                    ServerPortNumber = config.ServerPortNumber;
                    ServerStreamingPortNumber = config.ServerStreamingPortNumber;
                    ServerURIBase = config.ServerURIBase;
                    MdlWrapURIBase = config.MdlWrapURIBase;
                    MdlWrapPortNumber = config.MdlWrapPortNumber;
                    UseDynamicPortNumbers = config.UseDynamicPortNumbers;
                    UseServiceLocatorForStaticPortNumbers = config.UseServiceLocatorForStaticPortNumbers;
                    UseGrpc = config.UseGrpc;
                    OperationTimeoutMinutes = config.OperationTimeoutMinutes;
                }
                else
                {
                    // A missing file is not an error: defaults are set on this instance and
                    // written to disk.
                    WriteDefaultConfiguration();
                }
            }
            catch (Exception ex)
            {
                // Wrapping keeps only ex.Message, so the original exception type and stack trace
                // are lost to callers.
                throw new VeriStandException(ErrorCode.NIErrorServiceConfigurationReadFailure, ex.Message);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so the whole current state of this instance
        /// replaces the file.
        /// </summary>
        public void WriteConfiguration()
        {
            try
            {
                using (Mutex m = GetConfigurationFileAccessMutex())
                {
                    m.WaitOne();
                    try
                    {
                        using (FileStream writer = new FileStream(FullPath, FileMode.Create, FileAccess.Write))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(ServiceConfiguration));
                            serializer.Serialize(writer, this);
                        }
                    }
                    finally
                    {
                        m.ReleaseMutex();
                    }
                }
            }
            catch (Exception ex)
            {
                // Write failures carry the same error code as read failures.
                throw new VeriStandException(ErrorCode.NIErrorServiceConfigurationReadFailure, ex.Message);
            }
        }

        /// <summary>
        /// The fields are set before the write so the file reflects them.
        /// </summary>
        public void WriteDefaultConfiguration()
        {
            PipeBinding = new PipeBindingSettings();
            TcpBinding = new TcpBindingSettings();
            TcpStreaming = new TcpBindingSettings();
            // Only the streaming bindings switch to Streamed; all other limits and timeouts come
            // from the base settings constructor.
            TcpStreaming.TransferMode = System.ServiceModel.TransferMode.Streamed;
            PipeStreaming = new PipeBindingSettings();
            PipeStreaming.TransferMode = System.ServiceModel.TransferMode.Streamed;
            // Each URI base embeds the major version string, e.g. a major version of "20" gives
            // "/NI/VeriStand_Gateway/20/".
            ServerURIBase = @"/NI/VeriStand_Gateway/" + VersionInformation.MajorString + @"/";
            ProjectURIBase = @"/NI/VeriStand_Project/" + VersionInformation.MajorString + @"/";
            MdlWrapURIBase = @"/NI/VeriStand_MdlWrap/" + VersionInformation.MajorString + @"/";
            // Fixed defaults of 2039, 2042, 2041 and 2043; UseDynamicPortNumbers is set true just
            // below.
            ServerPortNumber = 2039;
            ServerStreamingPortNumber = 2042;
            ProjectPortNumber = 2041;
            MdlWrapPortNumber = 2043;
            UseDynamicPortNumbers = true;
            UseServiceLocatorForStaticPortNumbers = false;
            UseGrpc = false;
            OperationTimeoutMinutes = 60;

            // The wrapper library may not be installed, and the directory that contains it may not exist
            DirectoryInfo info = new DirectoryInfo(Path.GetDirectoryName(FullPath));
            // FileStream with FileMode.Create fails when the folder is missing, so the folder is
            // created first.
            if (!info.Exists)
            {
                info.Create();
            }

            WriteConfiguration();
        }

        #endregion   

        #region Configuration Access Mutex

        /// <summary>
        /// Each call opens a new handle to the same named mutex, unowned, so callers must call
        /// WaitOne before use; the Global prefix shares it across Windows sessions.
        /// </summary>
        private static Mutex GetConfigurationFileAccessMutex()
        {
            return new Mutex(false, @"Global\NIVeristandServiceConfiguration");
        }

        #endregion
    }
}
