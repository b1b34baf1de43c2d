/*
 * Holds a typed list of Rect values that can be read from and written back to a bit-level binary
 * stream as one block. It can also write them out as an XML "BoundsTable" element and report its
 * encoded size as the sum of each Rect's GetSizeOf. SynchBits is called before every single Rect
 * read or write, not once per block.
 */
using System;
using System.Xml;
using System.Collections;

namespace GalleNia.SelraFen
{
	public class RectCollection : CollectionBase {
        public RectCollection() {
        }

        /// <summary>
        /// Clears any existing items first, so a second call replaces the contents rather than
        /// appending; numGlyphs of 0 leaves the collection empty.
        /// </summary>
        public void ReadData(BufferedBinaryReader binaryReader, ushort numGlyphs) {
            Clear();
            for (int index = 0; index < numGlyphs; index++){
                binaryReader.SynchBits();
                Rect rect = new Rect();
                rect.ReadData(binaryReader);
                Add(rect);
            }                    
        }

        // as the name suggest, this calculates the size of the rects
        public int GetSizeOf() {
            int sizeOf = 0;
            foreach(Rect rect in this){
                    sizeOf += rect.GetSizeOf();
            }
            return sizeOf;
        }

        // writes out all rects
        public void WriteTo(BufferedBinaryWriter writer) {
            foreach (Rect rect in this){
                    writer.SynchBits();
                    rect.WriteTo(writer);
            }
        }

    /// <summary>
    /// Writes one child per Rect in list order; an empty collection still produces an empty
    /// BoundsTable element.
    /// </summary>
    public void Serialize(XmlWriter writer) {
            writer.WriteStartElement("BoundsTable");
            foreach (Rect rect in this){
                    rect.Serialize(writer);
            }
            writer.WriteEndElement();
       }



        public Rect Add(Rect value){
            List.Add(value);
            return value;
        }

    public void AddRange(Rect[] values) {
            foreach (Rect value in values) {
                Add(value);
            }
        }




        /// <summary>
        /// The Contains check makes removing a value that is not in the list a no-op.
        /// </summary>
        public void Remove(Rect value){
            if(List.Contains(value)){
                List.Remove(value);
            }
        }

        // Insert a new rect at t specific index
        public void Insert(int index, Rect value){
            List.Insert(index, value);
        }

        public bool Contains(Rect value){
            return (List.Contains(value));
        }

    public Rect this[int index] {
            get { return (Rect) List[index]; } 
            set { List[index] = value; }
        }

        public int IndexOf(Rect value){
           return List.IndexOf(value);
        }
    }
}
