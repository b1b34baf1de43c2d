using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// Octree colour quantizer. Every pixel colour is added to a tree where each level splits
    /// the colour space by one more bit of red, green and blue. When the tree holds more leaves
    /// than the colours asked for, a node of the deepest level folds its children into itself.
    /// The leaves left give the palette, each the average of its pixels. Alpha is ignored: the
    /// result is opaque.
    /// </summary>
    class OctreeQuantizer
    {
        private class Node
        {
            public bool IsLeaf;
            public int PixelCount;
            public long Red;
            public long Green;
            public long Blue;
            public int PaletteIndex;
            public Node[] Children = new Node[8];
        }

        private int _maxColors;
        private int _maxColorBits;
        private Node _root;
        private int _leafCount;
        /// <summary>
        /// Nodes with children, by depth; the reduction takes from the deepest list.
        /// </summary>
        private List<Node>[] _reducible;

        /// <summary>
        /// maxColors is at most 256, the size of an 8-bit palette. maxColorBits (1 to 8) is the
        /// tree depth, the number of bits of each channel that count.
        /// </summary>
        public OctreeQuantizer(int maxColors, int maxColorBits)
        {
            _maxColors = maxColors;
            _maxColorBits = maxColorBits;
        }

        /// <summary>
        /// Returns a new 8 bits per pixel indexed bitmap of the same size, whose pixels use at
        /// most maxColors palette entries. The source is left unchanged.
        /// </summary>
        public Bitmap Quantize(Bitmap bmp)
        {
            int width = bmp.Width;
            int height = bmp.Height;

            // Source pixels as 0xAARRGGBB, one row after the other.
            int[] pixels = new int[width * height];
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * width, width);
            }
            bmp.UnlockBits(data);

            _root = new Node();
            _leafCount = 0;
            _reducible = new List<Node>[_maxColorBits];
            for (int i = 0; i < _maxColorBits; i++)
            {
                _reducible[i] = new List<Node>();
            }

            foreach (int pixel in pixels)
            {
                AddColor(pixel);
                while (_leafCount > _maxColors)
                {
                    Reduce();
                }
            }

            List<Color> palette = new List<Color>();
            BuildPalette(_root, palette);

            Bitmap result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette cp = result.Palette;
            for (int i = 0; i < cp.Entries.Length; i++)
            {
                // Unused entries repeat the last colour, so the image holds no extra colour.
                cp.Entries[i] = palette[Math.Min(i, palette.Count - 1)];
            }
            result.Palette = cp;

            byte[] row = new byte[width];
            Dictionary<int, byte> cache = new Dictionary<int, byte>();
            BitmapData resultData = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int rgb = pixels[y * width + x] & 0xFFFFFF;
                    byte index;
                    if (!cache.TryGetValue(rgb, out index))
                    {
                        index = (byte)FindLeaf(rgb).PaletteIndex;
                        cache[rgb] = index;
                    }
                    row[x] = index;
                }
                Marshal.Copy(row, 0, new IntPtr(resultData.Scan0.ToInt64() + (long)y * resultData.Stride), width);
            }
            result.UnlockBits(resultData);

            return result;
        }

        /// <summary>
        /// Child position at a depth: bit (7 - depth) of red, green and blue, e.g. red 0x80,
        /// green 0x00 and blue 0x80 give 5 at depth 0.
        /// </summary>
        private static int ChildIndex(int rgb, int depth)
        {
            int shift = 7 - depth;
            int r = (rgb >> (16 + shift)) & 1;
            int g = (rgb >> (8 + shift)) & 1;
            int b = (rgb >> shift) & 1;
            return (r << 2) | (g << 1) | b;
        }

        private void AddColor(int argb)
        {
            int rgb = argb & 0xFFFFFF;
            Node node = _root;
            int depth = 0;
            // Goes down until a leaf, which is at the full depth or was made by a reduction.
            while (!node.IsLeaf && depth < _maxColorBits)
            {
                int index = ChildIndex(rgb, depth);
                Node child = node.Children[index];
                if (child == null)
                {
                    child = new Node();
                    if (depth + 1 == _maxColorBits)
                    {
                        child.IsLeaf = true;
                        _leafCount++;
                    }
                    // The first child makes the node reducible.
                    if (!HasChildren(node))
                        _reducible[depth].Add(node);
                    node.Children[index] = child;
                }
                node = child;
                depth++;
            }
            node.PixelCount++;
            node.Red += (rgb >> 16) & 0xFF;
            node.Green += (rgb >> 8) & 0xFF;
            node.Blue += rgb & 0xFF;
        }

        private static bool HasChildren(Node node)
        {
            foreach (Node child in node.Children)
            {
                if (child != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Folds the children of the last node made reducible at the deepest level into it, so it
        /// becomes one leaf.
        /// </summary>
        private void Reduce()
        {
            int depth = _maxColorBits - 1;
            while (depth > 0 && _reducible[depth].Count == 0)
            {
                depth--;
            }

            List<Node> list = _reducible[depth];
            Node node = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);

            int leaves = 0;
            for (int i = 0; i < 8; i++)
            {
                Node child = node.Children[i];
                if (child != null)
                {
                    node.PixelCount += child.PixelCount;
                    node.Red += child.Red;
                    node.Green += child.Green;
                    node.Blue += child.Blue;
                    leaves++;
                    node.Children[i] = null;
                }
            }
            node.IsLeaf = true;
            // The children are leaves (deeper nodes were reduced first); one leaf replaces them.
            _leafCount -= leaves - 1;
        }

        private static void BuildPalette(Node node, List<Color> palette)
        {
            if (node.IsLeaf)
            {
                node.PaletteIndex = palette.Count;
                int count = Math.Max(1, node.PixelCount);
                palette.Add(Color.FromArgb(255, (int)(node.Red / count), (int)(node.Green / count), (int)(node.Blue / count)));
                return;
            }
            foreach (Node child in node.Children)
            {
                if (child != null)
                    BuildPalette(child, palette);
            }
        }

        private Node FindLeaf(int rgb)
        {
            Node node = _root;
            int depth = 0;
            while (!node.IsLeaf)
            {
                node = node.Children[ChildIndex(rgb, depth)];
                depth++;
            }
            return node;
        }
    }
}
