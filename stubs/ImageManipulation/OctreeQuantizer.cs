// Stands in for the OctreeQuantizer of the ImageManipulation image quantization library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageManipulation
{
	/// <summary>
	/// Turns an image into an 8 bit palette image of at most maxColors colors. The colors are
	/// gathered in an octree of maxColorBits levels, which is folded from the deepest level up
	/// until no more than maxColors leaves remain; each leaf gives one palette entry, the average
	/// of its pixels. Fully transparent pixels get one extra palette entry, transparent.
	/// </summary>
	public class OctreeQuantizer
	{
		private readonly int maxColors;
		private readonly int maxColorBits;

		public OctreeQuantizer(int maxColors, int maxColorBits)
		{
			if (maxColors < 1 || maxColors > 255) throw new ArgumentOutOfRangeException("maxColors", maxColors, "1 to 255 colors");
			if (maxColorBits < 1 || maxColorBits > 8) throw new ArgumentOutOfRangeException("maxColorBits", maxColorBits, "1 to 8 bits");
			this.maxColors = maxColors;
			this.maxColorBits = maxColorBits;
		}

		public Image Quantize(Image source)
		{
			int width = source.Width;
			int height = source.Height;
			int[] pixels = new int[width * height];
			using (Bitmap copy = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(copy))
				{
					g.DrawImage(source, new Rectangle(0, 0, width, height));
				}
				BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				for (int y = 0; y < height; y++)
				{
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * width, width);
				}
				copy.UnlockBits(data);
			}

			Octree tree = new Octree(maxColorBits);
			bool transparent = false;
			foreach (int argb in pixels)
			{
				if ((argb >> 24 & 0xFF) == 0)
				{
					transparent = true;
				}
				else
				{
					tree.Add(argb);
					while (tree.LeafCount > maxColors) tree.Reduce();
				}
			}
			List<Color> palette = tree.BuildPalette();
			int transparentIndex = palette.Count;
			if (transparent) palette.Add(Color.FromArgb(0, 0, 0, 0));

			Bitmap result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
			ColorPalette entries = result.Palette;
			for (int i = 0; i < entries.Entries.Length; i++)
			{
				entries.Entries[i] = i < palette.Count ? palette[i] : Color.FromArgb(0, 0, 0);
			}
			result.Palette = entries;

			BitmapData target = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			byte[] row = new byte[target.Stride];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int argb = pixels[y * width + x];
					row[x] = (byte)((argb >> 24 & 0xFF) == 0 ? transparentIndex : tree.IndexOf(argb));
				}
				Marshal.Copy(row, 0, new IntPtr(target.Scan0.ToInt64() + (long)y * target.Stride), target.Stride);
			}
			result.UnlockBits(target);
			return result;
		}

		private class Node
		{
			public bool Leaf;
			public long Red, Green, Blue, Count;
			public Node[] Children;
			public int PaletteIndex;
		}

		private class Octree
		{
			private readonly int depth;
			private readonly Node root;
			private readonly List<Node>[] reducible;
			public int LeafCount;

			public Octree(int depth)
			{
				this.depth = depth;
				reducible = new List<Node>[depth];
				for (int i = 0; i < depth; i++) reducible[i] = new List<Node>();
				root = NewNode(0);
			}

			private Node NewNode(int level)
			{
				Node node = new Node();
				node.Leaf = level == depth;
				if (node.Leaf)
				{
					LeafCount++;
				}
				else
				{
					node.Children = new Node[8];
					reducible[level].Add(node);
				}
				return node;
			}

			private static int ChildIndex(int argb, int level)
			{
				int shift = 7 - level;
				return ((argb >> (16 + shift)) & 1) << 2 | ((argb >> (8 + shift)) & 1) << 1 | ((argb >> shift) & 1);
			}

			public void Add(int argb)
			{
				Node node = root;
				int level = 0;
				while (!node.Leaf)
				{
					int index = ChildIndex(argb, level);
					if (node.Children[index] == null) node.Children[index] = NewNode(level + 1);
					node = node.Children[index];
					level++;
				}
				node.Red += argb >> 16 & 0xFF;
				node.Green += argb >> 8 & 0xFF;
				node.Blue += argb & 0xFF;
				node.Count++;
			}

			/// <summary>
			/// Folds the children of the most recently added node of the deepest level that has
			/// any into that node, which becomes a leaf.
			/// </summary>
			public void Reduce()
			{
				int level = depth - 1;
				while (level > 0 && reducible[level].Count == 0) level--;
				List<Node> nodes = reducible[level];
				Node node = nodes[nodes.Count - 1];
				nodes.RemoveAt(nodes.Count - 1);
				int children = 0;
				foreach (Node child in node.Children)
				{
					if (child == null) continue;
					node.Red += child.Red;
					node.Green += child.Green;
					node.Blue += child.Blue;
					node.Count += child.Count;
					children++;
				}
				node.Children = null;
				node.Leaf = true;
				LeafCount -= children - 1;
			}

			public List<Color> BuildPalette()
			{
				List<Color> palette = new List<Color>();
				Collect(root, palette);
				return palette;
			}

			private static void Collect(Node node, List<Color> palette)
			{
				if (node.Leaf)
				{
					if (node.Count == 0) return;
					node.PaletteIndex = palette.Count;
					palette.Add(Color.FromArgb((int)(node.Red / node.Count), (int)(node.Green / node.Count), (int)(node.Blue / node.Count)));
					return;
				}
				foreach (Node child in node.Children)
				{
					if (child != null) Collect(child, palette);
				}
			}

			public int IndexOf(int argb)
			{
				Node node = root;
				int level = 0;
				while (!node.Leaf)
				{
					node = node.Children[ChildIndex(argb, level)];
					level++;
				}
				return node.PaletteIndex;
			}
		}
	}
}
