/*
 * Collects the *.pal files of the palette directory as Palette objects, each holding a full path
 * and named by its file name without extension. They are exposed through an enumerator that
 * foreach uses by pattern. A missing directory leaves the collection empty.
 */
using System;
using System.Collections;
using System.IO;

namespace VALVOBEX.QuickReport
{
	public class Palette
	{
		string palettePath;

		public Palette(string palettePath)
		{
			this.palettePath = palettePath;
		}

		public string PaletteName
		{
			get
			{
				// For example, "Iron.pal" in any folder gives "Iron".
				return Path.GetFileNameWithoutExtension(palettePath);
			}
		}

		public string PaletteFile
		{
			get
			{
				return palettePath;
			}
		}
	}

	public class Palettes
	{
		ArrayList palettes;

		public Palettes()
		{
			palettes = new ArrayList();

			// Load up all the palette files
			string pal_path = RegistryData.GetPalettePath();
			if (System.IO.Directory.Exists(pal_path))
			{
				if (!pal_path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					pal_path += System.IO.Path.DirectorySeparatorChar;
				}

				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(pal_path);
				FileInfo[] files = di.GetFiles("*.pal");
				foreach (FileInfo file in files)
				{
					Palette palette = new Palette(file.FullName);
					AddPalette(palette);
				}
			}
		}

		public int Count { get { return palettes.Count; } }

		#region Public methods

		public ThermaPalettesEnumerator GetEnumerator()
		{
			return new ThermaPalettesEnumerator(this);
		}

		public void AddPalette(Palette palette)
		{
			if (palette == null)
			{
				// Rejecting null keeps the list free of null entries.
				throw new ArgumentNullException();
			}

			palettes.Add(palette);
		}

		public void Clear()
		{
			palettes.Clear();
		}
		#endregion Public methods

		#region ThermaPalettesEnumerator
		/// <summary>
		/// MoveNext must be called before Current. The enumerator reads the live list, so palettes
		/// added or cleared during enumeration are seen, and a Current outside 0..Count-1 throws
		/// from ArrayList.
		/// </summary>
		public class ThermaPalettesEnumerator
		{
			int index;
			Palettes palettes;

			public ThermaPalettesEnumerator(Palettes palettes)
			{
				if (palettes == null)
				{
					throw new ArgumentNullException();
				}

				this.palettes = palettes;
				this.index = -1;
			}

			public bool MoveNext()
			{
				this.index++;
				return (this.index < this.palettes.palettes.Count);
			}

			public Palette Current
			{
				get
				{
					return ((Palette)this.palettes.palettes[this.index]);
				}
			}
		}
		#endregion ThermaPalettesEnumerator
	}
}
