/*
 * Checks that BinaryStream lets every failure of the stream it wraps reach the caller, for plain,
 * delegate-based and asynchronous writes, seeks and reads, and that Close writes out text its
 * StreamWriter still buffers.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace DNDVirtualTable.Tests
{
    public class BinaryStreamTests
    {
        /// <summary>
        /// A stream whose every write, seek and read completion fails, as a broken connection's does.
        /// </summary>
        private class BrokenStream : MemoryStream
        {
            public override void Write(byte[] buffer, int offset, int count) { throw new IOException("broken"); }
            public override void WriteByte(byte value) { throw new IOException("broken"); }
            public override long Seek(long offset, SeekOrigin origin) { throw new IOException("broken"); }
            public override int EndRead(IAsyncResult asyncResult) { throw new IOException("broken"); }
        }

        [Fact]
        public void TheErrorsOfTheWrappedStreamReachTheCaller()
        {
            var bs = new BinaryStream(new BrokenStream());

            Assert.Throws<IOException>(() => bs.Write(new byte[4], 0, 4));
            Assert.Throws<IOException>(() => bs.Write(w => w.Write(1)));
            Assert.Throws<IOException>(() => bs.WriteByte(1));
            // BrokenStream fails on Write, so the error may come from BeginWrite or EndWrite;
            // wrapping both in one call accepts either.
            Assert.Throws<IOException>(() => bs.EndWrite(bs.BeginWrite(new byte[4], 0, 4, null, null)));
            Assert.Throws<IOException>(() => bs.Seek(0, SeekOrigin.Begin));
            // Only EndRead is made to fail, so the error must come through BinaryStream's EndRead.
            Assert.Throws<IOException>(() => bs.EndRead(bs.BeginRead(new byte[4], 0, 4, null, null)));
        }

        [Fact]
        public void CloseWritesTheTextStillBuffered()
        {
            var inner = new MemoryStream();
            var bs = new BinaryStream(inner);
            bs.StreamWriter.Write("hello");
            bs.Close();

            // Passes only if Close wrote out the buffered text before closing the inner stream;
            // MemoryStream.ToArray still works once the stream is closed.
            Assert.Equal("hello", Encoding.UTF8.GetString(inner.ToArray()));
        }
    }
}
