// Stands in for XNA Framework 3.1 (renders no pixels): ContentManager reads RootDirectory/name.png
// (Texture2D: size from the IHDR chunk, no decoding) or RootDirectory/name.spritefont (SpriteFont:
// an XNA font description, of which only Size is used), beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message)
            : base(message)
        {
        }

        public ContentLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ContentManager
    {
        private readonly Func<GraphicsDevice> device;
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        internal ContentManager(Func<GraphicsDevice> device)
        {
            this.device = device;
            RootDirectory = string.Empty;
        }

        public string RootDirectory { get; set; }

        /// <summary>Loads RootDirectory/assetName.* (relative to AppContext.BaseDirectory); cached like XNA.</summary>
        public T Load<T>(string assetName)
        {
            object asset;
            if (loaded.TryGetValue(assetName, out asset) && asset is T)
                return (T)asset;

            string extension;
            if (typeof(T) == typeof(Texture2D))
                extension = ".png";
            else if (typeof(T) == typeof(SpriteFont))
                extension = ".spritefont";
            else
                throw new ContentLoadException("Error loading \"" + assetName + "\": the XNA stand-in cannot load a " + typeof(T).Name + ".");

            string full = Path.Combine(AppContext.BaseDirectory, RootDirectory ?? string.Empty, assetName);
            string dir = Path.GetDirectoryName(full);
            string name = Path.GetFileName(full);
            string file = null;
            if (Directory.Exists(dir))
            {
                EnumerationOptions options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive };
                file = Directory.GetFiles(dir, name + ".*", options)
                    .FirstOrDefault(f => string.Equals(Path.GetFileName(f), name + extension, StringComparison.OrdinalIgnoreCase));
            }
            if (file == null)
                throw new ContentLoadException("Error loading \"" + assetName + "\". File not found: " + full + extension);

            try
            {
                asset = extension == ".png" ? (object)LoadPng(file) : LoadSpriteFont(file);
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is FormatException || e is UnauthorizedAccessException)
            {
                throw new ContentLoadException("Error loading \"" + assetName + "\" from " + file + ": " + e.Message, e);
            }
            loaded[assetName] = asset;
            return (T)asset;
        }

        internal void Unload()
        {
            loaded.Clear();
        }

        private Texture2D LoadPng(string file)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            byte[] head = new byte[24];
            int read;
            using (FileStream stream = File.OpenRead(file))
                read = stream.ReadAtLeast(head, head.Length, false);
            if (read < head.Length || !head.Take(8).SequenceEqual(signature)
                || head[12] != 'I' || head[13] != 'H' || head[14] != 'D' || head[15] != 'R')
                throw new FormatException("not a PNG file (no IHDR chunk first)");
            return new Texture2D(device(), BigEndian(head, 16), BigEndian(head, 20));
        }

        private static int BigEndian(byte[] bytes, int at)
        {
            return (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
        }

        private static SpriteFont LoadSpriteFont(string file)
        {
            XDocument document = XDocument.Load(file);
            XElement size = document.Descendants().FirstOrDefault(e => e.Name.LocalName == "Size");
            if (size == null)
                throw new FormatException("no <Size> in the font description");
            return new SpriteFont(float.Parse(size.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture));
        }
    }
}
