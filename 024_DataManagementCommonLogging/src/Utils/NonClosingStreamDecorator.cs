/*
 * MemoryStream subclass whose reads, writes, seeking and length all go to the wrapped stream. Its
 * own buffer is never used.
 */
using System;
using System.IO;

namespace DataManagement.Common.Logging.Utils
{
  internal class NonClosingStreamDecorator : MemoryStream
  {
    private readonly Stream _innerStream;

    public NonClosingStreamDecorator(Stream stream)
      : base()
    {
      if (stream == default(Stream)) throw new ArgumentNullException("stream");

      _innerStream = stream;
    }

    /// <summary>
    /// Only Close(true) really closes the MemoryStream base; the wrapped stream is not closed by
    /// this class.
    /// </summary>
    public void Close(bool close)
    {
      if (close)
        base.Close();
    }

    /// <summary>
    /// Stream.Dispose calls Close, so both no-ops let consumers dispose or close this object
    /// without ending it.
    /// </summary>
    public override void Close()
    {
    }

    protected override void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Hides Stream.Dispose, so it runs only through a reference typed as
    /// NonClosingStreamDecorator; through Stream or IDisposable the no-op Close runs instead.
    /// </summary>
    public new void Dispose()
    {
      base.Close();
      base.Dispose();
    }

    public override bool CanRead
    {
      get
      {
        return _innerStream.CanRead;
      }
    }

    public override bool CanSeek
    {
      get
      {
        return _innerStream.CanSeek;
      }
    }

    public override bool CanWrite
    {
      get
      {
        return _innerStream.CanWrite;
      }
    }

    public override void Flush()
    {
      _innerStream.Flush();
    }

    public override long Length
    {
      get
      {
        return _innerStream.Length;
      }
    }

    public override long Position
    {
      get
      {
        return _innerStream.Position;
      }
      set
      {
        _innerStream.Position = value;
      }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      return _innerStream.Read(buffer, offset, count);
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      return _innerStream.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
      _innerStream.SetLength(value);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      _innerStream.Write(buffer, offset, count);
    }

    public override int ReadByte()
    {
      return _innerStream.ReadByte();
    }

    public override void WriteByte(byte value)
    {
      _innerStream.WriteByte(value);
    }
  }
}
