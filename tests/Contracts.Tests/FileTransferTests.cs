/*
 * Checks the file-transfer message contracts. Messages are converted to a SOAP message and back to
 * show which members survive as headers and body, FileTransferMessage's Dispose is run against its
 * data stream, and the UploadFile request and reply layout is read from the contract description.
 */
using System.IO;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.Contracts;
using Xunit;

namespace Contracts.Tests
{
    public class FileTransferTests
    {
        private static T RoundTrip<T>(T message)
        {
            // TypedMessageConverter writes and reads a message from the message contract type
            // alone, with urn:test as the action, so no channel or service is involved.
            var converter = TypedMessageConverter.Create(typeof(T), "urn:test");
            return (T)converter.FromMessage(converter.ToMessage(message, MessageVersion.Soap12WSAddressing10));
        }

        [Fact]
        public void MessagesKeepHeaderAndBodyAndDisposeClosesTheStreamOnce()
        {
            var received = RoundTrip(new FileReceivedInfo { FileName = "a.txt", UploadSucceeded = true, Error = new Error() });
            Assert.Equal("a.txt", received.FileName);
            Assert.True(received.UploadSucceeded);
            Assert.NotNull(received.Error);
            Assert.Equal("/remote/a.txt", RoundTrip(new FileSendInfo { FilePath = "/remote/a.txt" }).FilePath);

            var data = new MemoryStream(new byte[] { 1, 2, 3 });
            var message = RoundTrip(new FileTransferMessage
            {
                FileInfo = new FileTransferInfo { FileName = "a.txt", Checksum = new byte[] { 9, 8 } },
                FileData = data,
            });
            Assert.Equal("a.txt", message.FileInfo.FileName);
            Assert.Equal(new byte[] { 9, 8 }, message.FileInfo.Checksum);
            var copy = new MemoryStream();
            message.FileData.CopyTo(copy);
            Assert.Equal(new byte[] { 1, 2, 3 }, copy.ToArray());

            // Dispose must close the stream it holds and set FileData to null, and the second call
            // must not throw.
            var sent = new FileTransferMessage { FileData = data };
            sent.Dispose();
            Assert.Null(sent.FileData);
            Assert.False(data.CanRead);
            sent.Dispose();
        }

        [Fact]
        public void FileTransferServicesDeclaresItsHeadersAndBodies()
        {
            var upload = ContractDescription.GetContract(typeof(IFileTransferServices)).Operations.Find("UploadFile");
            // Messages[0] is the UploadFile request and Messages[1] its reply; each must carry
            // exactly one header, with the other checked members as body parts in the order given.
            Assert.Equal("FileInfo", Assert.Single(upload.Messages[0].Headers).Name);
            Assert.Equal("FileData", upload.Messages[0].Body.Parts[0].Name);
            Assert.Equal("FileName", Assert.Single(upload.Messages[1].Headers).Name);
            Assert.Equal(new[] { "UploadSucceeded", "Error" }, new[] { upload.Messages[1].Body.Parts[0].Name, upload.Messages[1].Body.Parts[1].Name });
        }
    }
}
