/*
 * Draws a folder tree of menu items and moves through it with the keyboard: Up and Down change the
 * selected index with wraparound, Enter opens a folder or hands an app's demo to the framework,
 * and Back goes to the parent. Each key acts once per press, and Update handles at most one key
 * per call. Draw shows the path from the root to the current folder and lists its children,
 * sliding the selected item right and the previous one back. SaveLastDemo and GoToLastDemo keep
 * the current folder path and index in a text file between runs. Initialize must run before Draw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO;

namespace Samples
{
    public class Menu : IDisposable
    {
        Color SelectedColor = new Color(143, 143, 143);

        Color DeselectedColor = new Color(161, 103, 41);

        private const string FileName = "LaseDemo.txt";

        /// <summary>
        /// Largest slide, in pixels, of the selected item; also the top-left margin of the drawing.
        /// </summary>
        private const float MAXOFFSET = 20f;

        /// <summary>
        /// Slide rate in pixels per millisecond of frame time, so the full 20 pixels are reached
        /// after 100 ms.
        /// </summary>
        private const float OFFSETSPEED = 0.2f;

        public DemoFramework FrameWork
        {
            get;
            private set;
        }

        public MenuFolder Root
        {
            get;
            private set;
        }

        private SpriteBatch sprite; 

        private SpriteFont font;

        private Texture2D background;

        private Texture2D AppTex;

        private Texture2D FolderCloseTex;

        private Texture2D FolderOpenTex;

        /// <summary>
        /// Scratch stack that Draw fills with the current folder's ancestors so they can be drawn
        /// root first; it is empty between calls.
        /// </summary>
        private Stack<MenuFolder> drawParentsStack = new Stack<MenuFolder>();

        private MenuFolder currentFolder;

        private int index;

        /// <summary>
        /// Previously selected index, drawn sliding back until offsetPrevious reaches zero.
        /// </summary>
        private int preIndex;

        /// <summary>
        /// Each key's flag records that the key was down on the last Update, so holding it acts
        /// only once.
        /// </summary>
        private bool isUpDown;

        private bool isDownDown;

        private bool isEnterDown;

        private bool isBackDown;

        /// <summary>
        /// Current slide of the selected item, from 0 up to MAXOFFSET.
        /// </summary>
        private float offsetCurrent;

        /// <summary>
        /// Remaining slide of the previously selected item, falling to 0.
        /// </summary>
        private float offsetPrevious;

        public Menu(DemoFramework frameWork)
        {
            FrameWork = frameWork;

            Root = new MenuFolder("Ode Demos");

            currentFolder = Root;
        }

        /// <summary>
        /// Reads the file SaveLastDemo writes: its first line holds folder names from the root
        /// down, each followed by '|', and its second line the selected index. Each name is looked
        /// up among the current folder's child folders, and a name that matches none leaves the
        /// folder unchanged. So the root's own name and the empty piece after the last '|' change
        /// nothing: a file holding "Ode Demos|" and then 3 leaves the menu at the root with item 3
        /// selected.
        /// </summary>
        internal void GoToLastDemo()
        {
            if (File.Exists(FileName))
            {
                FileStream file = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(file);

                string line = reader.ReadLine();

                string[] split = line?.Split(new char[] { '|' });
                if (split != null && split.Length > 0)
                {
                    for (int i = 0; i < split.Length; i++)
                    {
                        GoToChild(split[i]);
                    }

                    line = reader.ReadLine();

                    // A missing or unparsable line leaves index at 0; Draw resets an index that
                    // lies past the folder's children.
                    int.TryParse(line, out index);

                    preIndex = index;

                    offsetPrevious = offsetCurrent = 0;
                }

                reader.Close();
                file.Close();
            }
        }

        /// <summary>
        /// Walks Parent links from the current folder up to the root, reverses the names into
        /// root-first order, and writes them with the selected index in the format GoToLastDemo
        /// reads.
        /// </summary>
        internal void SaveLastDemo()
        {
            MenuFolder folder = currentFolder;

            List<string> strs = new List<string>();

            while (folder != null)
            {
                strs.Add(folder.Name);
                folder = folder.Parent;
            }

            if (strs.Count > 0)
            {
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                }

                FileStream file = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(file);

                strs.Reverse();

                for (int i = 0; i < strs.Count; i++)
                {
                    writer.Write(strs[i]);
                    writer.Write("|");
                }

                writer.WriteLine();

                writer.WriteLine(index);

                writer.Close();
                file.Close();
            }

            strs.Clear();
            folder = null;
        }
        private void GoToParent()
        {
            if (currentFolder.Parent != null)
            {
                currentFolder = currentFolder.Parent;
                preIndex = index = 0;

                offsetPrevious = offsetCurrent = 0;
            }
        }

        /// <summary>
        /// The parameter hides the field, so this.index is the selection being reset; choosing an
        /// app starts its demo and leaves the menu where it is.
        /// </summary>
        private void GoToChild(int index)
        {

            if (currentFolder.NumChilds > 0)
            {
                if (currentFolder[index] is MenuFolder)
                {

                    currentFolder = currentFolder[index] as MenuFolder;
                    preIndex = this.index = 0;
                    offsetPrevious = offsetCurrent = 0;
                }
                else
                {
                    Execute(currentFolder[index] as MenuApp);
                }
            }
        }

        /// <summary>
        /// Enters the first child folder with the given name or stays put; unlike GoToChild(int),
        /// it leaves index and offsets alone, and GoToLastDemo sets them afterwards.
        /// </summary>
        private void GoToChild(string name)
        {
            if (currentFolder.NumChilds > 0)
            {
                for (int i = 0; i < currentFolder.NumChilds; i++)
                {
                    if (currentFolder[i] is MenuFolder)
                    {
                        if (currentFolder[i].Name == name)
                        {
                            currentFolder = currentFolder[i] as MenuFolder;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The framework takes over with the chosen demo; nothing else happens here.
        /// </summary>
        private void Execute(MenuApp menuApp)
        {
            FrameWork.Demo = menuApp.Demo;
        }

        /// <summary>
        /// Creates the sprite batch and loads the font and textures from content, all of which Draw
        /// needs.
        /// </summary>
        public void Initialize()
        {
            sprite = new SpriteBatch(FrameWork.GraphicsDevice);

            font = FrameWork.Content.Load<SpriteFont>("Times");

            background = FrameWork.Content.Load<Texture2D>("BackGround");
            FolderCloseTex = FrameWork.Content.Load<Texture2D>("FolderClose");
            FolderOpenTex = FrameWork.Content.Load<Texture2D>("FolderOpen");
            AppTex = FrameWork.Content.Load<Texture2D>("App");
        }

        public void Update(GameTime gameTime)
        {
            #region Check Up Down Enter Back

            if (FrameWork.Keyboard.IsKeyDown(Keys.Up))
            {
                if (!isUpDown)
                {
                    preIndex = index;
                    index -= 1;
                    // Moving up from the first item wraps to the last; on wraparound the offsets
                    // keep their values, so no new slide starts.
                    if (index < 0)
                    {
                        index = currentFolder.NumChilds - 1;
                    }
                    else
                    {
                        offsetPrevious = offsetCurrent;
                        offsetCurrent = 0;
                    }
                    isUpDown = true;
                    // Returning here means only one key is handled per Update.
                    return;
                }
            }
            else
            {
                isUpDown = false;
            }

            if (FrameWork.Keyboard.IsKeyDown(Keys.Down))
            {
                if (!isDownDown)
                {
                    preIndex = index;
                    index += 1;
                    // Moving down past the last item wraps to 0, again without starting a slide.
                    if (index == currentFolder.NumChilds)
                    {
                        index = 0;
                    }
                    else
                    {
                        offsetPrevious = offsetCurrent;
                        offsetCurrent = 0;
                    }
                    isDownDown = true;
                    return;
                }
            }
            else
            {
                isDownDown = false;
            }

            if (FrameWork.Keyboard.IsKeyDown(Keys.Enter))
            {
                if (!isEnterDown)
                {
                    GoToChild(index);
                    isEnterDown = true;
                    return;
                }
            }
            else
            {
                isEnterDown = false;
            }

            if (FrameWork.Keyboard.IsKeyDown(Keys.Back))
            {
                if (!isBackDown)
                {
                    GoToParent();
                    isBackDown = true;
                    return;
                }
            }
            else
            {
                isBackDown = false;
            }

            #endregion
        }

        public void Draw(GameTime gameTime)
        {
            // Guards against an index left over from a larger folder or read from the saved file.
            if (index >= currentFolder.NumChilds)
            {
                preIndex = index = 0;
            }

            // In a 16 ms frame this is 3.2 pixels: the new item slides out while the old one
            // slides back.
            float moveAmount = OFFSETSPEED * gameTime.ElapsedGameTime.Milliseconds;

            offsetPrevious -= moveAmount;

            offsetCurrent += moveAmount;

            if (offsetPrevious < 0)
            {
                offsetPrevious = 0;

                // Once the old item is fully back, preIndex equals index and that item is no
                // longer drawn as previously selected.
                preIndex = index;
            }

            offsetCurrent = offsetCurrent > MAXOFFSET ? MAXOFFSET : offsetCurrent;

            #region Draw Item

            // SaveStateMode.SaveState makes the batch restore the device state at End, so
            // rendering done after the menu is unaffected.
            sprite.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            sprite.Draw(background, new Rectangle(0, 0, FrameWork.GraphicsDevice.Viewport.Width, FrameWork.GraphicsDevice.Viewport.Height), Color.White);

            if (currentFolder != null)
            {
                if (currentFolder != null)
                {
                    Vector2 drawPoint = new Vector2(MAXOFFSET, MAXOFFSET);

                    MenuFolder root = currentFolder;

                    MenuFolder current = root.Parent;

                    // Ancestors are pushed nearest first and popped root first, and each level is
                    // drawn 30 pixels further right and down.
                    while (current != null)
                    {
                        drawParentsStack.Push(current);
                        current = current.Parent;
                    }
                    while (drawParentsStack.Count > 0)
                    {
                        current = drawParentsStack.Pop();

                        DrawItem(current, drawPoint, true, false, false);

                        drawPoint.X += 30;

                        drawPoint.Y += 30;
                    }

                    DrawItem(root, drawPoint, true, false, false);
                    drawPoint.X += 30;

                    drawPoint.Y += 30;

                    for (int i = 0; i < root.NumChilds; i++)
                    {
                        // Children are listed 30 pixels apart under the current folder; the item
                        // at preIndex slides back only while it differs from index.
                        DrawItem(root[i], drawPoint, false, i == index, i == preIndex && index != preIndex);
                        drawPoint.Y += 30;
                    }
                }
            }

            sprite.End();
            #endregion

        }

        /// <summary>
        /// point is a copy, so moving it for the label leaves the caller's position untouched; the
        /// icon is 32 by 32 and the name starts 40 pixels after it, both shifted by the item's
        /// slide.
        /// </summary>
        private void DrawItem(MenuItem item, Vector2 point, bool open, bool selected, bool preSelected)
        {
            int SelectedOffset = (int)((selected ? offsetCurrent : 0) + (preSelected ? offsetPrevious : 0));
            if (item is MenuFolder)
            {
                Texture2D tex = open ? FolderOpenTex : FolderCloseTex;

                sprite.Draw(tex, new Rectangle((int)point.X + SelectedOffset, (int)point.Y, 32, 32), Color.White);

                point.X += 40 + SelectedOffset;

                sprite.DrawString(font, item.Name, point, selected ? SelectedColor : DeselectedColor);
            }
            else if (item is MenuApp)
            {
                sprite.Draw(AppTex, new Rectangle((int)point.X + SelectedOffset, (int)point.Y, 32, 32), Color.White);

                point.X += 40 + SelectedOffset;

                sprite.DrawString(font, item.Name, point, selected ? SelectedColor : DeselectedColor);
            }
        }

        /// <summary>
        /// Disposes the whole menu tree through Root, then the sprite batch and the background.
        /// </summary>
        public void Dispose()
        {
            if (Root != null)
            {
                Root.Dispose();
            }

            Root = null;

            if (sprite != null)
            {
                sprite.Dispose();
            }
            sprite = null;

            if (background != null)
            {
                background.Dispose();
            }
            background = null;
        }
    }
}
