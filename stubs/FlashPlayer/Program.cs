// STAND-IN for flashplayer_10_sa.exe, the standalone Flash player that the GIF export
// (MainForm.OnExportGif) and the banner wizard's preview (SizePage) start on tmp_banner.swf. The
// real player is an outside program; this one only checks the SWF it is given (signature CWS as
// SwfHelper writes it, zlib body, RECT, frame rate, tags) and reports its stage size, frame rate
// and payload length (the content of the DefineBinaryData tag that SwfHelper.UpdateFlash fills
// in), to standard output and to <swf>.flashplayer.log. Exit code 0 when the file is a readable
// SWF.
//   flashplayer_10_sa.exe <file.swf>
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Stubs.FlashPlayer
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			// The editor passes the path unquoted, so a path with spaces comes in several pieces.
			string file = string.Join(" ", args).Trim();
			if (Path.DirectorySeparatorChar == '/')
				file = file.Replace('\\', '/');
			file = Path.GetFullPath(file);
			try
			{
				Report(file, Check(file));
				return 0;
			}
			catch (Exception ex)
			{
				Report(file, "flashplayer_10_sa stand-in: " + file + ": error: " + ex.Message);
				return 1;
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Reads the SWF and describes it. Throws on anything that is not a readable SWF.
		/// </summary>
		private static string Check(string file)
		{
			byte[] raw = File.ReadAllBytes(file);
			string signature = Encoding.ASCII.GetString(raw, 0, 3);
			if (signature != "CWS")
				throw new InvalidDataException("not a compressed SWF file (signature '" + signature + "')");
			int version = raw[3];
			int declared = BitConverter.ToInt32(raw, 4);

			// The body after the 8-byte header is zlib: a 2-byte header, deflate data, Adler-32.
			MemoryStream body = new MemoryStream();
			body.Write(raw, 0, 8);
			using (DeflateStream inflater = new DeflateStream(new MemoryStream(raw, 10, raw.Length - 10), CompressionMode.Decompress))
				inflater.CopyTo(body);
			byte[] swf = body.ToArray();
			if (swf.Length != declared)
				throw new InvalidDataException("header length " + declared + " but the movie has " + swf.Length + " bytes");

			// RECT: Nbits as UB[5], then Xmin, Xmax, Ymin, Ymax as SB[Nbits], in twips.
			BitReader bits = new BitReader(swf, 8);
			int nbits = (int)bits.Read(5);
			int xMin = bits.ReadSigned(nbits), xMax = bits.ReadSigned(nbits);
			int yMin = bits.ReadSigned(nbits), yMax = bits.ReadSigned(nbits);
			int pos = 8 + (5 + 4 * nbits + 7) / 8;
			float fps = swf[pos + 1] + swf[pos] / 256f;
			int frames = BitConverter.ToUInt16(swf, pos + 2);
			pos += 4;

			// Tags: UI16 code << 6 | length, with length 0x3f meaning a UI32 length follows.
			int tags = 0, payload = -1;
			bool end = false;
			while (pos + 2 <= swf.Length && !end)
			{
				int header = BitConverter.ToUInt16(swf, pos);
				int code = header >> 6, length = header & 0x3f;
				pos += 2;
				if (length == 0x3f)
				{
					length = BitConverter.ToInt32(swf, pos);
					pos += 4;
				}
				if (length < 0 || pos + length > swf.Length)
					throw new InvalidDataException("tag " + code + " runs past the end of the movie");
				// DefineBinaryData: UI16 character id, UI32 reserved, then the data.
				if (code == 87 && payload < 0)
					payload = length - 6;
				end = code == 0;
				pos += length;
				tags++;
			}
			if (!end)
				throw new InvalidDataException("no End tag");

			StringBuilder sb = new StringBuilder();
			sb.AppendLine("flashplayer_10_sa stand-in: play " + file);
			sb.AppendLine("format: " + signature + " version " + version + ", " + swf.Length + " bytes");
			sb.AppendLine("size: " + (xMax - xMin) / 20 + "x" + (yMax - yMin) / 20);
			sb.AppendLine("frame rate: " + fps.ToString(System.Globalization.CultureInfo.InvariantCulture));
			sb.AppendLine("frames: " + frames);
			sb.AppendLine("tags: " + tags);
			sb.Append("payload: " + (payload < 0 ? "none" : payload + " bytes"));
			return sb.ToString();
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Writes the text to standard output and to &lt;file&gt;.flashplayer.log (replaced on each
		/// run).
		/// </summary>
		private static void Report(string file, string text)
		{
			Console.WriteLine(text);
			try
			{
				File.WriteAllText(file + ".flashplayer.log", text + Environment.NewLine);
			}
			catch (Exception)
			{
			}
		}

		//----------------------------------------------------------------------
		/// <summary>
		/// Reads bit fields most significant bit first, as SWF records store them.
		/// </summary>
		private class BitReader
		{
			private readonly byte[] _data;
			private int _bit;

			public BitReader(byte[] data, int offset)
			{
				_data = data;
				_bit = offset * 8;
			}

			public uint Read(int count)
			{
				uint value = 0;
				for (int i = 0; i < count; i++, _bit++)
					value = (value << 1) | (uint)((_data[_bit >> 3] >> (7 - (_bit & 7))) & 1);
				return value;
			}

			public int ReadSigned(int count)
			{
				uint value = Read(count);
				if (count > 0 && count < 32 && (value & (1u << (count - 1))) != 0)
					value |= uint.MaxValue << count;
				return (int)value;
			}
		}
	}
}
