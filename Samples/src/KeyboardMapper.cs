/*
 * Binds keys to parameterless callbacks of two kinds: press mappings fire once when a key goes
 * down, and down mappings fire on every Update while the key stays held. Update must be called
 * once per frame with the current keyboard state; it runs all press mappings and then all down
 * mappings, each in the order they were added. Mapping a key twice keeps both entries, and both
 * fire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Samples
{
    public class KeyboardMapper
    {
        #region KeyFunction

        public delegate void KeyFunction();

        #endregion

        #region KeyPressMap

        class KeyPressMap
        {
            public Keys Key
            {
                get;
                set;
            }

            public KeyFunction Function
            {
                get;
                set;
            }

            /// <summary>
            /// Key state seen at the previous Check; each mapping keeps its own.
            /// </summary>
            private bool down;

            /// <summary>
            /// Returns true only on the call where the key is first seen down; later calls while it
            /// stays held return false until a release has been observed.
            /// </summary>
            public bool Check(ref KeyboardState state)
            {
                bool ret = false;
                if (state.IsKeyDown(Key))
                {
                    if (!down)
                    {
                        ret = true;
                    }
                    down = true;
                }
                else
                {
                    down = false;
                    ret = false;
                }

                return ret;
            }
        }

        #endregion

        #region KeyDownMap

        private class KeyDownMap
        {
            public Keys Key
            {
                get;
                set;
            }

            public KeyFunction Function
            {
                get;
                set;
            }

            public bool Check(ref KeyboardState state)
            {
                return state.IsKeyDown(Key);
            }
        }

        #endregion

        #region Field

        private List<KeyPressMap> pressMaps;

        private List<KeyDownMap> downMaps;

        #endregion

        #region Constructor

        public KeyboardMapper()
        {
            pressMaps = new List<KeyPressMap>();
            downMaps = new List<KeyDownMap>();
        }

        #endregion

        #region KeyPress

        public void MapKeyPress(Keys key, KeyFunction func)
        {
            pressMaps.Add(new KeyPressMap() { Key = key, Function = func });
        }

        /// <summary>
        /// Removes only the first press mapping for the key; nothing happens when none matches.
        /// </summary>
        public void UnMapKeyPress(Keys key)
        {
            int index = 0;
            for (; index < pressMaps.Count; index++)
            {
                if (pressMaps[index].Key == key)
                {
                    break;
                }
            }

            if (index < pressMaps.Count)
            {
                pressMaps.RemoveAt(index);
            }
        }

        #endregion

        #region KeyDown

        public void MapKeyDown(Keys key, KeyFunction func)
        {
            downMaps.Add(new KeyDownMap() { Key = key, Function = func });
        }

        /// <summary>
        /// Works like UnMapKeyPress, but on the down mappings.
        /// </summary>
        public void UnMapKeyDown(Keys key)
        {
            int index = 0;
            for (; index < downMaps.Count; index++)
            {
                if (downMaps[index].Key == key)
                {
                    break;
                }
            }

            if (index < downMaps.Count)
            {
                downMaps.RemoveAt(index);
            }
        }
        #endregion

        /// <summary>
        /// Press mappings only see the key states passed here, so a press and release that both
        /// fall between two calls is never reported.
        /// </summary>
        public void Update(ref KeyboardState state)
        {
            foreach (KeyPressMap m in pressMaps)
            {
                if (m.Check(ref state))
                {
                    m.Function();
                }
            }

            foreach (KeyDownMap m in downMaps)
            {
                if (m.Check(ref state))
                {
                    m.Function.Invoke();
                }
            }
        }

    }
}
