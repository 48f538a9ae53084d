/*
 * Defines the WCF message contracts for moving files. The file body travels as a stream while its
 * name and checksum travel in headers, since a streamed message carries only the stream in its
 * body. Replies report success and an Error, and a send request carries only a path.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.IO;

namespace NationalInstruments.VeriStand.Contracts
{
    [MessageContract]
    public class FileTransferMessage:IDisposable
    {
        /// <summary>
        /// MustUnderstand makes the receiver reject the message if it cannot process this header.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public FileTransferInfo FileInfo { get; set; }

        [MessageBodyMember(Order = 1)]
        public Stream FileData { get; set; }

        /// <summary>
        /// Sets FileData to null after disposing it, so a second Dispose call does nothing instead
        /// of disposing the stream again.
        /// </summary>
        public void Dispose()
        {
            if(FileData != null)
            {
                FileData.Dispose();
                FileData = null;
            }
        }
    }

    [DataContract]    
    public class FileTransferInfo
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// The checksum travels as raw bytes; no algorithm is fixed by this type.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public byte[] Checksum { get; set; }
    }

    [MessageContract]
    public class FileReceivedInfo
    {
        [MessageHeader(MustUnderstand = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Two body members here are fine, as this reply is not streamed.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public bool UploadSucceeded { get; set; }

        [MessageBodyMember(Order = 2)]
        public Error Error { get; set; }
    }

    [MessageContract]
    public class FileSendInfo
    {
        [MessageHeader(MustUnderstand = true)]
        public string FilePath { get; set; }
    }
}
