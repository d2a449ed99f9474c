/*
 * Base for menu entries: a display name and the folder holding it, which stays null until a folder
 * adds it.
 */
using System;

namespace Samples
{
    public abstract class MenuItem : IDisposable
    {
        public string Name
        {
            get;
            set;
        }

        public MenuFolder Parent
        {
            get;
            set;
        }

        public abstract void Dispose();

        protected MenuItem(string name)
        {
            Name = name;

            Parent = null;
        }
    }
}
