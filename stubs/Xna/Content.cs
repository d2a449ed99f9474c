// Stands in for XNA Framework 3.1 (renders no pixels): ContentManager reads RootDirectory/name.png
// (Texture2D: the file must exist, nothing is decoded) or RootDirectory/name.spritefont (SpriteFont:
// an XNA font description, of which only Size is used), beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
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
            if (loaded.TryGetValue(assetName, out asset))
                return (T)asset;

            string file = Path.Combine(AppContext.BaseDirectory, RootDirectory, assetName);
            if (typeof(T) == typeof(Texture2D))
            {
                File.OpenRead(file + ".png").Dispose();
                asset = new Texture2D(device());
            }
            else
            {
                XElement size = XDocument.Load(file + ".spritefont").Descendants().First(e => e.Name.LocalName == "Size");
                asset = new SpriteFont(float.Parse(size.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture));
            }
            loaded[assetName] = asset;
            return (T)asset;
        }

        internal void Unload()
        {
            loaded.Clear();
        }
    }
}
