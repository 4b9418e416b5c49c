using System;
using System.IO;

namespace DNDVirtualTable
{

	/// <summary>
	/// Provides additional methods to the <see cref="System.IO.Stream"/> for manipulating binary data like <see cref="System.IO.BinaryReader"/> and <see cref="System.IO.BinaryWriter"/>.
	/// </summary>
	public class BinaryStream : System.IO.Stream
	{

		/// <summary>
		/// Marker text; it is not referenced by any member shown here.
		/// </summary>
		private const string EOF = "!!!EOF!!!";

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryStream"/> class using the specified <see cref="Stream"/> instance.
		/// </summary>
		/// <param name="stream"></param>
		public BinaryStream(System.IO.Stream stream) : this(stream, System.Text.Encoding.UTF8)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryStream"/> class using the specified <see cref="Stream"/> instance and <see cref="System.Text.Encoding"/> instance.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="encoding"></param>
		public BinaryStream(System.IO.Stream stream, System.Text.Encoding encoding)
		{
			// All four readers and writers wrap the same stream and share its single position. A
			// read or write through any one of them moves it for the others.
			Writer = new System.IO.BinaryWriter(stream, encoding);
			Reader = new System.IO.BinaryReader(stream, encoding);
			// StreamWriter built this way uses its own default UTF-8 encoding, not the encoding
			// argument. Text written through it may therefore differ from strings written by
			// Writer.
			StreamWriter = new System.IO.StreamWriter(stream);
			// StreamReader reads ahead into its own buffer. After using it, the inner stream's
			// position can be past the text actually consumed, so binary reads that follow may
			// skip data.
			StreamReader = new System.IO.StreamReader(stream);
			// Must be set, because every Stream override below forwards to it. A null stream fails
			// earlier, in the BinaryWriter constructor.
			InternalStream = stream;
		}

		#endregion

		#region Stream

		private System.IO.Stream __InternalStream;

		/// <summary>
		/// Gets or sets the <see cref="System.IO.Stream"/> to which to store the value.
		/// </summary>
		/// <returns></returns>
		public System.IO.Stream InternalStream
		{
			get
			{
				return __InternalStream;
			}
			private set
			{
				__InternalStream = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current stream supports reading.
		/// </summary>
		/// <returns>
		/// true if the stream supports reading; otherwise, false.
		/// </returns>
		public override bool CanRead
		{
			get
			{
				// Each capability property reports the inner stream's value, so this wrapper can
				// do no more than what it wraps.
				return InternalStream.CanRead;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current stream supports seeking.
		/// </summary>
		/// <returns>
		/// true if the stream supports seeking; otherwise, false.
		/// </returns>
		public override bool CanSeek
		{
			get
			{
				return InternalStream.CanSeek;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current stream supports writing.
		/// </summary>
		/// <returns>
		/// true if the stream supports writing; otherwise, false.
		/// </returns>
		public override bool CanWrite
		{
			get
			{
				return InternalStream.CanWrite;
			}
		}

		/// <summary>
		/// Clears all buffers for this stream and causes any buffered data to be written to the underlying device.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		///     <see cref="P:System.IO.Stream.CanWrite"/> is false.
		///   </exception>
		public override void Flush()
		{
			// Flushes only the inner stream. Text buffered inside StreamWriter needs
			// StreamWriter.Flush first.
			InternalStream.Flush();
		}

		/// <summary>
		/// Gets the length in bytes of the stream.
		/// </summary>
		/// <returns>
		/// A long value representing the length of the stream in bytes.
		/// </returns>
		/// <exception cref="System.NotSupportedException">
		/// A class derived from Stream does not support seeking.
		/// </exception>
		/// <exception cref="System.ObjectDisposedException">
		/// Methods were called after the stream was closed.
		/// </exception>
		public override long Length
		{
			get
			{
				return InternalStream.Length;
			}
		}

		/// <summary>
		/// Gets or sets the current position within the stream.
		/// </summary>
		/// <returns>
		/// The current position within the stream.
		/// </returns>
		/// <exception cref="System.IO.IOException">
		/// An I/O error occurs.
		/// 
		///             </exception>
		///             <exception cref="System.NotSupportedException">
		/// The stream does not support seeking.
		/// </exception>
		/// <exception cref="System.ObjectDisposedException">
		/// Methods were called after the stream was closed.
		/// </exception>
		public override long Position
		{
			get
			{
				return InternalStream.Position;
			}
			set
			{
				// Setting Position goes straight to the inner stream and is not wrapped in a try,
				// so it still throws on a non-seekable stream.
				InternalStream.Position = value;
			}
		}

		/// <summary>
		/// Reads a sequence of bytes from the current stream, and advances the position within the stream by the number of bytes read.
		/// </summary>
		/// <param name="buffer">An array of bytes. When this method returns, the buffer contains the specified byte array with the values between offset and (offset + count - 1) replaced by the bytes read from the current source.</param>
		/// <param name="offset">The zero-based byte offset in buffer at which to begin storing the data read from the current stream.</param>
		/// <param name="count">The maximum number of bytes to be read from the current stream.</param>
		/// <returns>
		/// The total number of bytes read into the buffer. This can be less than the number of bytes requested if that many bytes are not currently available, or zero (0) if the end of the stream has been reached.
		/// </returns>
		public override int Read(byte[] buffer, int offset, int count)
		{
			return InternalStream.Read(buffer, offset, count);
		}

		/// <summary>
		/// Sets the position within the current stream.
		/// </summary>
		/// <param name="offset">A byte offset relative to the origin parameter.</param>
		/// <param name="origin">A value of type <see cref="SeekOrigin"/> indicating the reference point used to obtain the new position.</param>
		/// <returns>
		/// The new position within the current stream.
		/// </returns>
		public override long Seek(long offset, System.IO.SeekOrigin origin)
		{
			return InternalStream.Seek(offset, origin);
		}

		/// <summary>
		/// Sets the length of the current stream.
		/// </summary>
		/// <param name="value"></param>
		public override void SetLength(long value)
		{
			InternalStream.SetLength(value);
		}

		/// <summary>
		/// Writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
		/// </summary>
		/// <param name="buffer">An array of bytes. This method copies count bytes from buffer to the current stream.</param>
		/// <param name="offset">The zero-based byte offset in buffer at which to begin copying bytes to the current stream.</param>
		/// <param name="count">The number of bytes to be written to the current stream.</param>
		public override void Write(byte[] buffer, int offset, int count)
		{
			InternalStream.Write(buffer, offset, count);
		}

		/// <summary>
		/// Begins an asynchronous read operation.
		/// </summary>
		/// <param name="buffer">The buffer to read the data into.</param>
		/// <param name="offset">The byte offset in buffer at which to begin reading.</param>
		/// <param name="count">The maximum number of bytes to read.</param>
		/// <param name="callback">An optional asynchronous callback, to be called when the read is complete.</param>
		/// <param name="state">A user-provided object that distinguishes this particular asynchronous read request from other requests.</param>
		/// <returns>
		/// An <see cref="T:System.IAsyncResult"/> that represents the asynchronous read, which could still be pending.
		/// </returns>
		public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			return InternalStream.BeginRead(buffer, offset, count, callback, state);
		}

		/// <summary>
		/// Begins an asynchronous write operation.
		/// </summary>
		/// <param name="buffer">The buffer to write data from.</param>
		/// <param name="offset">The byte offset in buffer from which to begin writing.</param>
		/// <param name="count">The maximum number of bytes to write.</param>
		/// <param name="callback">An optional asynchronous callback, to be called when the write is complete.</param>
		/// <param name="state">A user-provided object that distinguishes this particular asynchronous write request from other requests.</param>
		/// <returns>
		///  An <see cref="T:System.IAsyncResult"/> that represents the asynchronous write, which could still be pending.
		///           </returns>
		public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			return InternalStream.BeginWrite(buffer, offset, count, callback, state);
		}

		/// <summary>
		/// Gets a value that determines whether the current stream can time out.
		/// </summary>
		/// <returns>
		/// A value that determines whether the current stream can time out.  
		///           </returns>
		public override bool CanTimeout
		{
			get
			{
				return InternalStream.CanTimeout;
			}
		}

		/// <summary>
		/// Closes the current stream and releases any resources (such as sockets and file handles) associated with the current stream.
		/// </summary>
		public override void Close()
		{
			// Text still buffered in StreamWriter is written before the inner stream closes;
			// Writer keeps no buffer of its own.
			StreamWriter.Flush();
			InternalStream.Close();
		}

		/// <summary>
		/// Gets or sets a value, in miliseconds, that determines how long the stream will attempt to read before timing out.
		/// </summary>
		/// <returns>
		/// A value, in miliseconds, that determines how long the stream will attempt to read before timing out. 
		/// </returns>
		public override int ReadTimeout
		{
			get
			{
				return InternalStream.ReadTimeout;
			}
			set
			{
				InternalStream.ReadTimeout = value;
			}
		}

		/// <summary>
		/// Writes a byte to the current position in the stream.
		/// </summary>
		/// <param name="value"></param>
		public override void WriteByte(byte value)
		{
			InternalStream.WriteByte(value);
		}

		/// <summary>
		/// Gets or sets a value, in miliseconds, that determines how long the stream will attempt to write before timing out.
		/// </summary>
		/// <returns>
		/// A value, in miliseconds, that determines how long the stream will attempt to write before timing out. 
		/// </returns>
		public override int WriteTimeout
		{
			get
			{
				return InternalStream.WriteTimeout;
			}
			set
			{
				InternalStream.WriteTimeout = value;
			}
		}

		/// <summary>
		/// Waits for the pending asynchronous read to complete.
		/// </summary>
		/// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
		/// <returns>
		/// The number of bytes read from the stream, between zero (0) and the number of bytes you requested. Streams return zero (0) only at the end of the stream, otherwise, they should block until at least one byte is available.
		/// </returns>
		public override int EndRead(IAsyncResult asyncResult)
		{
			return InternalStream.EndRead(asyncResult);
		}

		/// <summary>
		/// Ends an asynchronous write operation.
		/// </summary>
		/// <param name="asyncResult">A reference to the outstanding asynchronous I/O request.</param>
		public override void EndWrite(IAsyncResult asyncResult)
		{
			InternalStream.EndWrite(asyncResult);
		}

		#endregion

		#region Writer

		private System.IO.BinaryWriter __Writer;

		private System.IO.StreamWriter __StreamWriter;

		/// <summary>
		/// Gets or sets the <see cref="System.IO.BinaryWriter"/> to write to this stream. You should use <see cref="Write(Action{BinaryWriter})"/> method to ensure the write operations are done.
		/// </summary>
		public System.IO.BinaryWriter Writer
		{
			get
			{
				return __Writer;
			}
			private set
			{
				__Writer = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="System.IO.StreamWriter"/> that writes text to this stream.
		/// </summary>
		public System.IO.StreamWriter StreamWriter
		{
			get
			{
				return __StreamWriter;
			}
			private set
			{
				__StreamWriter = value;
			}
		}

		/// <summary>
		/// Writes a value to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(bool value)
		{
			// The typed Write overloads are private, so outside callers write through
			// Write(Action) or the Writer property.
			Writer.Write(value);
		}

		/// <summary>
		/// Writes an unsigned byte to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(byte value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes an array of bytes to the stream.
		/// </summary>
		/// <param name="buffer"></param>
		private void Write(byte[] buffer)
		{
			Writer.Write(buffer);
		}

		/// <summary>
		/// Writes a Unicode character to the stream and advances the current position of the stream in accordance with the Encoding used and the specific characters being written to the stream.
		/// </summary>
		/// <param name="ch"></param>
		private void Write(char ch)
		{
			Writer.Write(ch);
		}

		/// <summary>
		/// Writes an array of Unicode characters to the stream.
		/// </summary>
		/// <param name="chars"></param>
		private void Write(char[] chars)
		{
			Writer.Write(chars);
		}

		/// <summary>
		/// Writes a decimal to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(decimal value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes an eight-byte floating-point value to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(double value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a four-byte floating-point value to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(float value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a four-byte signed integer to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(int value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes an eight-byte signed integer to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(long value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a signed byte to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(sbyte value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a two-byte signed integer to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(short value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a length-prefixed string to the stream, in the stream's current encoding, and advances the stream's current position in accordance with the encoding used and the specific characters being written to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(string value)
		{
			// Writes a 7-bit length prefix before the encoded bytes, which ReadString expects.
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a four-byte unsigned integer to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(uint value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes an eight-byte unsigned integer to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(ulong value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Writes a two-byte unsigned integer to the stream.
		/// </summary>
		/// <param name="value"></param>
		private void Write(ushort value)
		{
			Writer.Write(value);
		}

		/// <summary>
		/// Runs the caller's writes against the shared BinaryWriter. An exception, such as an
		/// IOException from a broken connection, reaches the caller.
		/// </summary>
		public void Write(System.Action<System.IO.BinaryWriter> action)
		{
			action.Invoke(Writer);
		}

		#endregion

		#region Reader

		private System.IO.BinaryReader __Reader;

		private System.IO.StreamReader __StreamReader;


		/// <summary>
		/// Gets or sets the <see cref="System.IO.BinaryReader"/> to read this stream. You should use <see cref="Read"/> method to ensure the read operations are done.
		/// </summary>
		public System.IO.BinaryReader Reader
		{
			get
			{
				return __Reader;
			}
			private set
			{
				__Reader = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="System.IO.StreamReader"/> that reads text from this stream.
		/// </summary>
		public System.IO.StreamReader StreamReader
		{
			get
			{
				return __StreamReader;
			}
			private set
			{
				__StreamReader = value;
			}
		}

		/// <summary>
		/// Reads a Boolean value from the current stream and advances the current position of the stream by one byte.
		/// </summary>
		/// <returns>
		/// true if the byte is nonzero; otherwise, false. 
		/// </returns>
		public bool ReadBoolean()
		{
			return Reader.ReadBoolean();
		}

		/// <summary>
		/// Reads a byte from the current stream and advances the current position of the stream by one byte.
		/// </summary>
		/// <returns>
		/// The next byte read from the current stream.
		/// </returns>
		/// <exception cref="System.IO.IOException">An I/O error occurs.
		///  
		///           -or-
		/// 
		///  
		///           The stream has been closed.</exception>
		/// <exception cref="System.ObjectDisposedException">Methods were called after the stream was closed.</exception>
		public override int ReadByte()
		{
			// Bypasses Reader and reads from the inner stream directly. It returns -1 at end of
			// stream instead of throwing, unlike ReadSingleByte.
			return InternalStream.ReadByte();
		}

		/// <summary>
		/// Reads a byte from the current stream and advances the current position of the stream by one byte.
		/// </summary>
		/// <returns>
		/// A byte read from the current stream.
		/// </returns>
		public virtual byte ReadSingleByte()
		{
			// Goes through BinaryReader, so end of stream throws EndOfStreamException instead of
			// returning -1.
			return Reader.ReadByte();
		}

		/// <summary>
		/// Reads count bytes from the current stream into a byte array and advances the current position by count bytes.
		/// </summary>
		/// <param name="count">The number of bytes to read</param>
		/// <returns>
		/// A byte array containing data read from the underlying stream. This might be less than the number of bytes requested if the end of the stream is reached. 
		/// </returns>
		public virtual byte[] ReadBytes(int count)
		{
			// Returns a shorter array, possibly empty, when the stream ends first. Callers must
			// check the length.
			return Reader.ReadBytes(count);
		}

		/// <summary>
		/// Reads the next UTF-8 encoded character from the stream and increments the byte position the number of bytes that comprise the character.
		/// </summary>
		/// <returns>
		/// The UTF-8 character being read.
		/// 
		/// </returns>
		/// <exception cref="System.ArgumentException">A surrogate character is read in.</exception>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached.
		/// 
		///   </exception>
		/// <exception cref="System.ObjectDisposedException">Methods are called after the stream is closed. </exception>
		public virtual char ReadChar()
		{
			// Decodes with the encoding given to the constructor, so the number of bytes consumed
			// depends on the character.
			return Reader.ReadChar();
		}

		/// <summary>
		/// Reads a specified number of characters from the current stream, returns the data in a character array and increments the byte position the number of bytes read in accordance with the Encoding used and the specific character being read from the stream.
		/// </summary>
		/// <param name="count">The number of characters to read. </param>
		/// <returns>
		/// A character array that contains any data read from the stream.
		/// </returns>
		/// <exception cref="System.ArgumentException">A surrogate character was read.</exception>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached. 
		///   </exception>
		/// <exception cref="System.ObjectDisposedException">Methods are called after the stream is closed. </exception>
		public virtual char[] ReadChars(int count)
		{
			// Uses the constructor's encoding, so byte advance is not count times a fixed width.
			return Reader.ReadChars(count);
		}

		public virtual char[] ReadChars(long count)
		{
			// Counts below int.MaxValue go straight to the int overload. Count equal to
			// int.MaxValue takes the loop below as a single chunk.
			if (count < int.MaxValue)
				return ReadChars((int)count);

			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			// The first chunk is always int.MaxValue, which holds because this point is reached
			// only when count >= int.MaxValue.
			int chunk = int.MaxValue;
			while (count > 0)
			{
				// Each chunk is read separately and appended. If the stream ends early, a chunk
				// comes back shorter and the loop still subtracts the full chunk size.
				strBuilder.Append(ReadChars(chunk));
				count -= chunk;
				// Worked example: count = int.MaxValue + 5 reads int.MaxValue chars first. Count
				// then becomes 5, the next chunk is 5, and count reaches 0, which ends the loop.
				chunk = count > int.MaxValue ? int.MaxValue : (int)count;
			}
			// The result is copied out of the StringBuilder, so the chars are held twice while
			// this runs.
			return strBuilder.ToString().ToCharArray();
		}

		/// <summary>
		/// Reads a decimal value from the current stream and advances the stream by sixteen bytes.
		/// </summary>
		/// <returns>
		/// A decimal value read from the current stream. 
		/// </returns>
		/// <exception cref="IOException">
		///     An I/O error occurs. 
		///   </exception>
		/// <exception cref="ObjectDisposedException">Methods were called after the stream was closed. </exception>
		public virtual decimal ReadDecimal()
		{
			return Reader.ReadDecimal();
		}

		/// <summary>
		/// Reads an eight-byte floating point value from the current stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <returns>
		/// An eight-byte floating point value read from the current stream.
		/// </returns>
		/// <exception cref="System.IO.IOException">An I/O error occurs. </exception>
		/// <exception cref="System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
		public virtual double ReadDouble()
		{
			return Reader.ReadDouble();
		}

		/// <summary>
		/// Reads a 2-byte signed integer from the current stream and advances the current position of the stream by two bytes.
		/// </summary>
		/// <returns>
		/// A 2-byte signed integer read from the current stream.
		/// </returns>
		public virtual short ReadInt16()
		{
			return Reader.ReadInt16();
		}

		/// <summary>
		/// Reads a 4-byte signed integer from the current stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <returns>
		/// A 4-byte signed integer read from the current stream.
		/// </returns>
		public virtual int ReadInt32()
		{
			return Reader.ReadInt32();
		}

		/// <summary>
		/// Reads an 8-byte signed integer from the current stream and advances the current position of the stream by eight bytes.
		/// </summary>
		/// <returns>
		/// A 8-byte signed integer read from the current stream.
		/// </returns>
		public virtual long ReadInt64()
		{
			return Reader.ReadInt64();
		}

		/// <summary>
		/// Reads a signed byte from this stream and advances the current position of the stream by one byte.
		/// </summary>
		/// <returns>
		/// A signed byte read from the current stream.
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached. </exception>
		public virtual sbyte ReadSByte()
		{
			return Reader.ReadSByte();
		}

		/// <summary>
		/// Reads a 4-byte floating point value from the current stream and advances the current position of the stream by four bytes.
		/// </summary>
		/// <returns>
		/// A 4-byte floating point value read from the current stream.
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached.
		///   </exception>
		/// <exception cref="System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
		public virtual float ReadSingle()
		{
			return Reader.ReadSingle();
		}

		/// <summary>
		/// Reads a string from the current stream. The string is prefixed with the length, encoded as an integer seven bits at a time.
		/// </summary>
		/// <returns>
		/// The string being read.
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached.
		///   </exception>
		/// <exception cref="System.ObjectDisposedException">Methods are called after the stream is closed. </exception>
		public virtual string ReadString()
		{
			// Expects the 7-bit length prefix written by BinaryWriter.Write(string). Text written
			// through StreamWriter cannot be read back here.
			return Reader.ReadString();
		}

		/// <summary>
		/// Reads a 2-byte unsigned integer from the current stream using little-endian encoding and advances the position of the stream by two bytes.
		/// </summary>
		/// <returns>
		/// A 2-byte unsigned integer read from this stream.
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached. </exception>
		public virtual ushort ReadUInt16()
		{
			return Reader.ReadUInt16();
		}

		/// <summary>
		/// Reads a 4-byte unsigned integer from the current stream and advances the position of the stream by four bytes.
		/// </summary>
		/// <returns>
		/// A 4-byte unsigned integer read from this stream.
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached. 
		///   </exception>
		/// <exception cref="System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
		public virtual uint ReadUInt32()
		{
			return Reader.ReadUInt32();
		}

		/// <summary>
		/// Reads an 8-byte unsigned integer from the current stream and advances the position of the stream by eight bytes.
		/// </summary>
		/// <returns>
		/// An 8-byte unsigned integer read from this stream. 
		/// </returns>
		/// <exception cref="System.IO.EndOfStreamException">The end of the stream is reached.
		///   </exception>
		/// <exception cref="System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
		public virtual ulong ReadUInt64()
		{
			return Reader.ReadUInt64();
		}

		#endregion

		/// <summary>
		/// A <see cref="BinaryStream"/> to be used whenever you need to use it as a null <see cref="BinaryStream"/>.
		/// </summary>
		public static BinaryStream NullReader = new BinaryStream(System.IO.Stream.Null);

	}

}
