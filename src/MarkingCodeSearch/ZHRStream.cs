using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MyParts.MarkingCodeSearch
{
  /// <summary>
  /// Read-side wrapper of the encoded marking-code cache archive. Decoding the archive is not part
  /// of this build: every read refuses, so SearchMarkingCodeCacheAsync catches the refusal and the
  /// offline marking search gives no rows.
  /// </summary>
  internal sealed class ZHRStream : Stream
  {
    private readonly Stream _inner;

    public ZHRStream(Stream inner)
    {
      _inner = inner;
    }

    /// <summary>
    /// Would set up reading the archive's entries with the key; refuses like every read.
    /// </summary>
    public void Prepare(ZipFile zipFile, byte[] key)
    {
      throw Refusal();
    }

    private static NotSupportedException Refusal()
    {
      return new NotSupportedException("The encoded marking-code cache cannot be read by this build.");
    }

    public override bool CanRead => true;
    public override bool CanSeek => _inner.CanSeek;
    public override bool CanWrite => false;
    public override long Length => _inner.Length;
    public override long Position { get => _inner.Position; set => _inner.Position = value; }
    public override void Flush() { }
    public override int Read(byte[] buffer, int offset, int count) => throw Refusal();
    public override long Seek(long offset, SeekOrigin origin) => _inner.Seek(offset, origin);
    public override void SetLength(long value) => throw new NotSupportedException();
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
  }
}
