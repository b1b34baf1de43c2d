/*
 * Rewrites a compressed SWF movie. Each method inflates the body after the 8-byte header, swaps
 * the stage rectangle for one of the requested width and height (pixels times 20, the twips unit
 * SWF uses), deflates the result and writes a new file with a recalculated length. UpdateFlash
 * also rewrites the frame rate, recolours the first DE AD 77 byte run and splices the caller's
 * data over a fixed-size placeholder region. NEW_UpdateFlashSize resizes and splices only, and
 * ORI_UpdateFlashSize only resizes. Rect lengths are learned by encoding each rect into a scratch
 * buffer, and every later offset is derived from them.
 */
using System;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using GalleNia.Tools;

namespace GalleNia.SelraFen {


	internal class SwfHelper {

   
 /// <summary>
 /// Expects a movie whose body after the first 8 bytes is zlib-compressed, with the uncompressed
 /// length (header included) as a uint32 at offset 4. The output keeps the input's signature and
 /// version. R, G and B are cast to byte, so only their low 8 bits survive.
 /// </summary>
 public static void UpdateFlash(string filename_in, string filename_out, int w, int h, byte[] data,  float fps, int R, int G, int B) {
            string swffile = filename_in;
            string newswffile = filename_out;

            // load swf file and decompress it
            System.IO.BinaryReader tis = new BinaryReader(new System.IO.FileStream(swffile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            

            tis.BaseStream.Position = 4;
            int oldlength = Convert.ToInt32(tis.ReadUInt32());

            byte[] decompressed = new byte[oldlength];
            tis.BaseStream.Position = 0;
            // The 8 header bytes are copied as they are, so offsets in decompressed match the
            // uncompressed movie. ReadBytes then continues from offset 8 and may return fewer than
            // oldlength bytes, since the compressed body is normally shorter.
            tis.Read(decompressed, 0, 8);

            byte[] compressed = tis.ReadBytes(oldlength);

            Inflater inflater = new Inflater();
            inflater.SetInput(compressed);
            // Fills decompressed after the copied header with at most oldlength - 8 inflated
            // bytes.
            inflater.Inflate(decompressed, 8, oldlength - 8);
            tis.Close();

            MemoryStream mstream = new MemoryStream(decompressed);
            BufferedBinaryReader reader = new BufferedBinaryReader(mstream);


            reader.BaseStream.Position = 0;
            string header = reader.ReadString(3);

            byte version = reader.ReadByte();
            uint filelength = reader.ReadUInt32();

            // The stage rectangle is the first field after the 8-byte header, so it is parsed
            // straight after the length.
            Rect framerect = new Rect();
            framerect.ReadData(reader);
            reader.SynchBits();

            reader.Close();
            // #end part


            // compare the outcome of the rect data, and correct the total size and rescale it
            byte[] tmp_rect = new byte[256];
            byte[] tmp_rect_new = new byte[256];
            BufferedBinaryWriter writer_rect = new BufferedBinaryWriter(new MemoryStream(tmp_rect), Encoding.GetEncoding("ascii"));
            BufferedBinaryWriter writer_rect_new = new BufferedBinaryWriter(new MemoryStream(tmp_rect_new), Encoding.GetEncoding("ascii"));

            // Each rect is encoded into its own 256-byte scratch stream only to get its length in
            // bits from WriteTo. The scratch bytes are never used.
            uint length = framerect.WriteTo(writer_rect);
            Rect framerect_new = new Rect(w * 20, h * 20);   // 此處可改 flash 大小for re-scale the size of teh flash
            uint length_new = framerect_new.WriteTo(writer_rect_new);
            writer_rect.Close();
            writer_rect_new.Close();

            // Byte difference of the two rects, each padded to whole bytes: 61 bits (8 bytes) to
            // 57 bits (8 bytes) is 0, while rounding the 4-bit difference would give -1.
            int len = ((int)length_new + 7) / 8 - ((int)length + 7) / 8;
            // max_buffer_len ends up as the resized body length without the 8 header bytes, and
            // later sizes the compression output buffer.
            int max_buffer_len = oldlength + len;
            
            max_buffer_len -= 8;


            // #begin
            // new byte[] array of the new length.
            byte[] decoded_buff = new byte[decompressed.Length + len];

            // create a new binarywriter on this array
            var swing = new BufferedBinaryWriter(new MemoryStream(decoded_buff), Encoding.GetEncoding("ascii"));
            // write to the array
            swing.Write(header[0]);
            swing.Write(header[1]);
            swing.Write(header[2]);
            swing.Write(version);
            // This is the old length, and it is never corrected: compression below starts at
            // offset 8, and the output file gets its own header.
            swing.Write(filelength);

            // rewrite the rectangle
            framerect_new.WriteTo(swing);
            swing.SynchBits();

            // frame rate
            swing.WriteFWord(fps, 8, 8);

            // Byte length of each encoded rect, taken as bits / 8 + 1; a 61-bit rect gives 7 + 1 =
            // 8 bytes.
            int gotten_length = (int)length / 8 + 1;
            int gotten_length_new = (int)length_new / 8 + 1;

            // write remain bits into array
            swing.Write(decompressed, 8 + gotten_length + 2, oldlength - gotten_length - 8 - 2);  // 2:framerate

            // The copy just above resumes after the header, the old rect and the 2-byte frame
            // rate, so the frame count and all later tags come through unchanged. For an 8-byte
            // old rect it starts at offset 18 and copies oldlength - 18 bytes.
            swing.Flush();
            swing.Close();
            // #end Create the file with the injected correct rect
          
            // #begin
            // Search for de ad 77 and replace it with r g b
            for (int i = 0; i + 4 < decoded_buff.Length; i++){
                // The pattern is read at i + 2 to i + 4, so the scan starts at offset 2, and the
                // loop bound keeps i + 4 inside the array. The break means only the first match is
                // recoloured. The bytes are overwritten in place, so the buffer length does not
                // change.
                byte value = decoded_buff[i + 2];
                if (value == 0xde){
                    byte value2 = decoded_buff[i + 3];
                    if (value2 == 0xad){
                        byte value3 = decoded_buff[i + 4];
                        if (value3 == 0x77){
                            decoded_buff[i + 2] = (byte)R;
                            decoded_buff[i + 3] = (byte)G;
                            decoded_buff[i + 4] = (byte)B;
                            break;
                        }
                    }
                }
            }
            // #end




            // placeholder data in the template, replaced by the real data
            string dummykey = "SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-!!";
            // Only the length of dummykey is used (128 characters here); its text is never
            // compared with the movie. keylen decides how many bytes the splice removes after a
            // match.
            int keylen = dummykey.Length;  
           

            // Holds decoded_buff, which already includes the rect change len, plus the splice's
            // net growth of data.Length - keylen.
            byte[] buff = new byte[decompressed.Length + data.Length - keylen + len];

            // Stays 0 when the byte sequence is absent. A match at i stores i + 2, so a found
            // position is at least 2, and the length field written below begins after the first
            // two matched bytes.
            int inserting_tag = 0;
            // A match at i skips to i + 2 + keylen + 10 = i + keylen + 12, which this bound keeps
            // inside the array. The scan reads decoded_buff, so the new rect and colour are
            // already in it.
            for (int i = 0; i < decompressed.Length - (keylen + 12); i++) {
                byte valueA = decoded_buff[i];
                if (valueA == 0xff) {
                    byte valueB = decoded_buff[i + 1];
                    if (valueB == 0x15) {
                        byte valueC = decoded_buff[i + 2];
                        if (valueC == 0x86) {
                            byte valueD = decoded_buff[i + 3];
                            if (valueD == 0x00) {
                                byte valueE = decoded_buff[i + 4];
                                if (valueE == 0x00) {
                                    byte valueF = decoded_buff[i + 5];
                                    if (valueF == 0x00) {
                                        inserting_tag = i + 2;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // #begin
            // Inject data
            if (inserting_tag > 0) {
                // Keeps the bytes before inserting_tag, writes the 32-bit length data.Length + 6,
                // the six fixed bytes and data, then skips keylen + 10 old bytes. With keylen 128
                // and 1000 bytes of data, 138 bytes go and 1010 come in: a growth of 872 =
                // data.Length - keylen, exactly the extra room given to buff.
                Log.WriteInFile("Replace empty data with correct one:" + data.Length);
                BufferedBinaryWriter swan = new BufferedBinaryWriter(new MemoryStream(buff), Encoding.GetEncoding("ascii"));
                swan.Write(decoded_buff, 0, inserting_tag);
                swan.Write(data.Length + 6); // integer32为byte的長度﹔6:0100 0000 0000
                byte[] tags = { 0x01, 0x00, 0x00, 0x00, 0x00, 0x00 };
                swan.Write(tags);
                swan.Write(data);
                int startPos = inserting_tag + keylen + 8 + 2; //命令(3byte)和長度(5byte)長度和2byte
                swan.Write(decoded_buff, startPos, decoded_buff.Length - startPos);

                swan.Flush();
                // #end inject new datastring at the spot instead of the empty string
            }

            // new lenght of new flash, with compression and padding
            int newTotalLength = data.Length - keylen;
            // newTotalLength above is that splice growth and feeds both the output buffer size and
            // the new header length. Compression starts at offset 8 of buff, so the rebuilt header
            // bytes are left out. Finish marks the input complete so one Deflate call can emit the
            // whole stream.
            Deflater compresser = new Deflater(Deflater.BEST_COMPRESSION, false);
            compresser.SetInput(buff, 8, buff.Length - 8);
            compresser.Finish();
            // Incompressible media (JPEG) come out slightly larger: stored blocks add 5 bytes per
            // 16 KB, plus the zlib header and checksum.
            byte[] outBuff = new byte[max_buffer_len + newTotalLength + (max_buffer_len + newTotalLength) / 1000 + 64];
            // outLen is the count of compressed bytes produced, and only that many are written to
            // the file.
            int outLen = compresser.Deflate(outBuff);
            // #end compression and padding done.

            // #begin create new Flash file
            Log.WriteInFile("Write new SWF file");
            // Under the ASCII encoding each header char becomes one byte, and Write(int) stores
            // the length as 4 little-endian bytes, so the file header stays 8 bytes.
            BinaryWriter writer = new BinaryWriter(new FileStream(newswffile, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("ascii"));
            writer.Write(header[0]);
            writer.Write(header[1]);
            writer.Write(header[2]);
            writer.Write(version);


            // For oldlength 5000, rects of 8 and 9 bytes and a splice growth of 872, this gives
            // 5000 - 8 + 9 + 872 = 5873.
            int totallen = oldlength - gotten_length + gotten_length_new + newTotalLength;
            Log.WriteInFile("New Length:" + totallen);
            writer.Write(totallen);

            

            writer.Write(outBuff, 0, outLen);
            writer.Flush();
            writer.Close();
            // #end
        }






    /// <summary>
    /// Resizes and splices like UpdateFlash but leaves the frame rate and colour bytes alone, and
    /// its placeholder match needs a seventh byte of 0x01. The splice is made in a copy of the
    /// original body first; the new rect is then written ahead of what followed the old one.
    /// </summary>
    public static void NEW_UpdateFlashSize(string filename_in, string filename_out, int w, int h, byte[] data) {

        string swffile = filename_in;
            string newswffile = filename_out;


            // あ, read swf file
            BinaryReader tis = new BinaryReader(new FileStream(swffile, FileMode.Open, FileAccess.Read));
            

            tis.BaseStream.Position = 4;
            int oldlength = Convert.ToInt32(tis.ReadUInt32());

            byte[] decompressed = new byte[oldlength];
            tis.BaseStream.Position = 0;
            tis.Read(decompressed, 0, 8);

            byte[] compressed = tis.ReadBytes(oldlength);

            Inflater inflater = new Inflater();
            inflater.SetInput(compressed);
            inflater.Inflate(decompressed, 8, oldlength - 8);
            tis.Close();
            // あ, end

            MemoryStream mstream = new MemoryStream(decompressed);
            BufferedBinaryReader reader = new BufferedBinaryReader(mstream);

            reader.BaseStream.Position = 0;

            string header = reader.ReadString(3);
            byte version = reader.ReadByte();
            uint filelength = reader.ReadUInt32();

            Rect framerect = new Rect();
            framerect.ReadData(reader);
            reader.SynchBits();


            // framerate
            reader.ReadFloatWord(8, 8);

            // framecount, 
            reader.ReadUInt16();

            // The frame rate and frame count were read only to step past them; their values are
            // dropped here.
            reader.Close();


            // determining the unknown frame
            byte[] tmp_rect = new byte[256];
        byte[] tmp_rect_new = new byte[256];

        BufferedBinaryWriter writer_rect = new BufferedBinaryWriter(new MemoryStream(tmp_rect), Encoding.GetEncoding("ascii"));
            BufferedBinaryWriter writer_rect_new = new BufferedBinaryWriter(new MemoryStream(tmp_rect_new), Encoding.GetEncoding("ascii"));

        // 獲取新舊Size
        uint length = framerect.WriteTo(writer_rect);
            Rect framerect_new = new Rect(w * 20, h * 20);
        uint length_new = framerect_new.WriteTo(writer_rect_new);

        writer_rect.Close();
            writer_rect_new.Close();

        // difference between the new and the old size of the framerect
        int len = (int)(length_new - length);

            // Converts the bit difference to whole bytes, rounding away from zero: +5 bits gives
            // (5 + 7) / 8 = 1, and -4 bits gives (-4 - 7) / 8 = -1, since C# division truncates
            // toward zero. length_new - length is unsigned, so a smaller rect wraps around, and
            // the int cast turns it back into the negative difference.
            int max_buffer_len = 0;
            if (len == 0) {
                max_buffer_len = oldlength;
            } else if (len > 0) {
                len = (len + 7) / 8;
                max_buffer_len = oldlength + len;
            } else if (len < 0) {
                len = (len - 7) / 8;
                max_buffer_len = oldlength + len;
            }
            // Takes off the 8 header bytes, leaving the resized body length.
            max_buffer_len -= 8;

        // give more buffer for the file, because we put a longer data field into it
        byte[] decoded_buff = new byte[max_buffer_len*2+data.Length];
            // decoded_buff gets twice the body length plus the payload size and holds no header:
            // the new rect goes at offset 0.
            BufferedBinaryWriter swing = new BufferedBinaryWriter(new MemoryStream(decoded_buff), Encoding.GetEncoding("ascii"));

        // write the new rect
        framerect_new.WriteTo(swing);
            swing.SynchBits();

        // get hte length of the old rect
        int gotten_length = (int)length / 8 + 1;
            int gotten_length_new = (int)length_new / 8 + 1;



            // search for the placeholder data, and replace it
            string dummykey = "SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN-DATA-SELRAFEN!";
            int keylen = dummykey.Length;
            // buff is adjusted only for the splice growth; the rect change comes in later, when
            // buff's tail is copied behind the new rect.
            byte[] buff = new byte[decompressed.Length + data.Length - keylen];  // the maxlen of the column with the injected data

            int inserting_tag = 0;
            #region
            // Same search as UpdateFlash with a required seventh byte of 0x01, but run on the
            // original decompressed bytes; a match at i again sets inserting_tag to i + 2.
            for (int i = 0; i < decompressed.Length - (keylen + 12); i++){
                byte valueA = decompressed[i];
                if (valueA == 0xff){
                    byte valueB = decompressed[i + 1];
                    if (valueB == 0x15){
                        byte valueC = decompressed[i + 2];
                        if (valueC == 0x86){
                            byte valueD = decompressed[i + 3];
                            if (valueD == 0x00){
                                byte valueE = decompressed[i + 4];
                                if (valueE == 0x00){
                                    byte valueF = decompressed[i + 5];
                                    if (valueF == 0x00){
                                        byte valueH = decompressed[i + 6];
                                        if (valueH == 0x01){
                                            inserting_tag = i + 2;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Inject Data
            if (inserting_tag > 0){

                // Same layout as in UpdateFlash (length, six fixed bytes, data, then the rest
                // after keylen + 10 skipped bytes), with keylen 93 here.
                BufferedBinaryWriter swan = new BufferedBinaryWriter(new MemoryStream(buff), Encoding.GetEncoding("ascii"));
                swan.Write(decompressed, 0, inserting_tag);
                swan.Write(data.Length + 6); // integer32為byte的長度﹔6:0100 0000 0000
                byte[] tags = { 0x01, 0x00, 0x00, 0x00, 0x00, 0x00 };
                swan.Write(tags);
                swan.Write(data);

                int startPos = inserting_tag + keylen + 8 + 2; //命令(3byte)和長度(5byte)長度和2byte
                swan.Write(decompressed, startPos, decompressed.Length - startPos);
                swan.Flush();
                // #end
            }

            #endregion



            // Appends buff from just after the header and old rect, so the frame rate, frame count
            // and spliced tags follow the new rect; for a 12-byte old rect the copy starts at
            // offset 20.
            swing.Write(buff, 8 + gotten_length, buff.Length - (8 + gotten_length));

            swing.Flush();
            swing.Close();

            int newTotalLength = data.Length - keylen;


            // comression със SharpZip (Deflate algorithm)
            Deflater compresser = new Deflater(Deflater.BEST_COMPRESSION, false);
            // decoded_buff holds the new rect followed by the body after the old one.
            compresser.SetInput(decoded_buff, 0, buff.Length - 8 - gotten_length + gotten_length_new);
            compresser.Finish();
            // Sized to the new uncompressed body length, max_buffer_len + newTotalLength; outLen
            // reports how much of it the compressed stream filled.
            byte[] outBuff = new byte[ max_buffer_len + newTotalLength];
            int outLen = compresser.Deflate(outBuff);


            // write the compressed data into the SWF file
            BinaryWriter writer = new BinaryWriter(new FileStream(newswffile, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("ascii"));
            writer.Write(header[0]);
            writer.Write(header[1]);
            writer.Write(header[2]);
            writer.Write(version);

        // 總長度 oldlength - gotten_length + gotten_length_new + newTotalLength;
        // 多出 (gotten_length_new - gotten_length)
        int totallen = oldlength - gotten_length + gotten_length_new + newTotalLength;
            writer.Write(totallen);
                     
            // Write out the data
            writer.Write(outBuff, 0, outLen);
            writer.Flush();
            writer.Close();
            // #end
        }







        /// <summary>
        /// Resizes the stage only: no data is spliced, and the frame rate and colour bytes are
        /// kept. The new uncompressed length therefore differs from the old one only by the change
        /// in rect bytes.
        /// </summary>
        public static void ORI_UpdateFlashSize(string filename_in, string filename_out, int w, int h) {


            string swffile = filename_in;
            string newswffile = filename_out;


            // #start, read swf file
            BinaryReader tis = new BinaryReader(new FileStream(swffile, FileMode.Open, FileAccess.Read));
            
            tis.BaseStream.Position = 4;
            int oldlength = Convert.ToInt32(tis.ReadUInt32());

            byte[] decompressed = new byte[oldlength];
            tis.BaseStream.Position = 0;
            tis.Read(decompressed, 0, 8);

            byte[] compressed = tis.ReadBytes(oldlength);

            Inflater inflater = new Inflater();
            inflater.SetInput(compressed);
            inflater.Inflate(decompressed, 8, oldlength - 8);
            tis.Close();
            // #end


            // #start parsing
            MemoryStream mstream = new MemoryStream(decompressed);
            BufferedBinaryReader reader = new BufferedBinaryReader(mstream);

            reader.BaseStream.Position = 0;


            string header = reader.ReadString(3);
            byte version = reader.ReadByte();
            uint filelength = reader.ReadUInt32();

            Rect framerect = new Rect();
            framerect.ReadData(reader);
            reader.SynchBits();


            // framerate
            reader.ReadFloatWord(8, 8);

            // framecount, 
            reader.ReadUInt16();

            reader.Close();
            // #end parsing



            // determining the unknown frame
            byte[] tmp_rect = new byte[256];
            byte[] tmp_rect_new = new byte[256];
            BufferedBinaryWriter writer_rect = new BufferedBinaryWriter(new MemoryStream(tmp_rect), Encoding.GetEncoding("ascii"));
            BufferedBinaryWriter writer_rect_new = new BufferedBinaryWriter(new MemoryStream(tmp_rect_new), Encoding.GetEncoding("ascii"));

            // 獲取新舊Size
            uint length = framerect.WriteTo(writer_rect);
            Rect framerect_new = new Rect(w * 20, h * 20);   // 此處可改 flash 大小
            uint length_new = framerect_new.WriteTo(writer_rect_new);
            writer_rect.Close();
            writer_rect_new.Close();


            // Same away-from-zero rounding of the bit difference as NEW_UpdateFlashSize; equal bit
            // lengths keep oldlength.
            int len = (int)(length_new - length);
            int max_buffer_len = 0;
            if (len == 0){
                max_buffer_len = oldlength;
            } else if (len > 0){
                len = (len + 7) / 8;
                max_buffer_len = oldlength + len;
            }else if (len < 0){
                len = (len - 7) / 8;
                max_buffer_len = oldlength + len;
            }
            max_buffer_len -= 8;


            // create a new buffer for the new movie
            byte[] decoded_buff = new byte[max_buffer_len*2];
            // decoded_buff has no header and is twice the body length; only its first part is
            // filled and compressed.
            BufferedBinaryWriter swing = new BufferedBinaryWriter(new MemoryStream(decoded_buff), Encoding.GetEncoding("ascii"));
            
            // write the new rect
            framerect_new.WriteTo(swing);
            swing.SynchBits();

            
            // A 61-bit old rect counts as 8 bytes here, so the copy below resumes at offset 16 of
            // decompressed.
            int gotten_length = (int)length / 8 + 1;
            int gotten_length_new = (int)length_new / 8 + 1;

            // write the rest of the stuff back into it.
            swing.Write(decompressed, 8 + gotten_length, oldlength - gotten_length - 8);

            // just make sure that the buffer is flushed.
            swing.Flush();
            swing.Close();


            // comression med SharpZip (Deflate algorithm)
            Deflater compresser = new Deflater(Deflater.BEST_COMPRESSION, false);
            // Covers the new rect plus everything after the old one; for oldlength 5000 and rects
            // of 8 and 9 bytes that is 5000 - 8 + 9 - 8 = 4993 bytes.
            compresser.SetInput(decoded_buff, 0, oldlength - gotten_length + gotten_length_new - 8);
            compresser.Finish();
            // Sized to the body length, max_buffer_len; outLen is how much of it the compressed
            // stream used.
            byte[] outBuff = new byte[max_buffer_len];
            int outLen = compresser.Deflate(outBuff);


            // write to the stream

            BinaryWriter writer = new BinaryWriter(new FileStream(newswffile, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("ascii"));
            // Writes the original signature and version as single ASCII bytes, followed by the new
            // length as a 4-byte little-endian int.
            writer.Write(header[0]);
            writer.Write(header[1]);
            writer.Write(header[2]);
            writer.Write(version);

            // 總長度 oldlength - gotten_length + gotten_length_new
            // 多出 (gotten_length_new - gotten_length)
            writer.Write(oldlength - gotten_length + gotten_length_new);
            
            // 最後，寫入緩衝内容
            writer.Write(outBuff, 0, outLen);
            writer.Flush();
            writer.Close();
            // #end
        }
        
    }
}
