// Stands in for XNA Framework 3.1 (renders no pixels): the keyboard and the mouse are standard
// input, one line a frame (format in Game.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>The keys Samples reads, with XNA's values.</summary>
    public enum Keys
    {
        Back = 8,
        Enter = 13,
        Escape = 27,
        Space = 32,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40,
        A = 65,
        D = 68,
        E = 69,
        Q = 81,
        S = 83,
        W = 87,
        F1 = 112,
    }

    public enum ButtonState { Released = 0, Pressed = 1 }

    public struct KeyboardState
    {
        private ulong bits0, bits1, bits2, bits3; // one bit per key value 0..255

        internal KeyboardState(IEnumerable<Keys> keys)
        {
            bits0 = bits1 = bits2 = bits3 = 0;
            foreach (Keys key in keys)
            {
                int k = (int)key;
                ulong bit = 1UL << (k & 63);
                switch (k >> 6)
                {
                    case 0: bits0 |= bit; break;
                    case 1: bits1 |= bit; break;
                    case 2: bits2 |= bit; break;
                    default: bits3 |= bit; break;
                }
            }
        }

        public bool IsKeyDown(Keys key)
        {
            int k = (int)key;
            ulong word = (k >> 6) == 0 ? bits0 : (k >> 6) == 1 ? bits1 : (k >> 6) == 2 ? bits2 : bits3;
            return (word & (1UL << (k & 63))) != 0;
        }
    }

    public static class Keyboard
    {
        private static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        private static Thread reader;
        private static KeyboardState current;
        private static int linesTaken;

        public static KeyboardState GetState()
        {
            return current;
        }

        /// <summary>Starts reading standard input into the line queue (once, on a background thread).</summary>
        internal static void StartReading()
        {
            if (reader != null)
                return;
            reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    lines.Enqueue(line);
            });
            reader.IsBackground = true;
            reader.Name = "XNA stand-in keyboard";
            reader.Start();
        }

        /// <summary>
        /// Called at the start of each frame: takes the next waiting line as this frame's keys and
        /// mouse and returns its 1-based line number, or 0 (no key or button down) when no line is
        /// waiting.
        /// </summary>
        internal static int NextFrame()
        {
            string line;
            Mouse.Current = new MouseState(Mouse.Current.X, Mouse.Current.Y, ButtonState.Released);
            if (!lines.TryDequeue(out line))
            {
                current = new KeyboardState();
                return 0;
            }
            linesTaken++;
            List<Keys> down = new List<Keys>();
            foreach (string name in line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Keys key;
                string[] point = name.StartsWith("Mouse=") ? name.Substring(6).Split(',') : null;
                int x, y;
                if (name == "LeftButton")
                    Mouse.Current = new MouseState(Mouse.Current.X, Mouse.Current.Y, ButtonState.Pressed);
                else if (point != null && point.Length == 2 && int.TryParse(point[0], out x) && int.TryParse(point[1], out y))
                    Mouse.Current = new MouseState(x, y, Mouse.Current.LeftButton);
                else if (Enum.TryParse(name, false, out key) && Enum.IsDefined(typeof(Keys), key) && key.ToString() == name)
                    down.Add(key);
                else
                    Console.Error.WriteLine("XNA stand-in: line " + linesTaken + ": no key named \"" + name + "\"; ignored");
            }
            current = new KeyboardState(down);
            return linesTaken;
        }
    }

    public struct MouseState
    {
        internal MouseState(int x, int y, ButtonState leftButton)
        {
            X = x;
            Y = y;
            LeftButton = leftButton;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public ButtonState LeftButton { get; private set; }
    }

    public static class Mouse
    {
        // This frame's pointer and button, set by Keyboard.NextFrame from the input line.
        internal static MouseState Current;

        public static MouseState GetState()
        {
            return Current;
        }
    }
}
