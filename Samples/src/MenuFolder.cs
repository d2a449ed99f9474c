/*
 * A menu node that holds child items in insertion order; Menu reads them by index and walks back
 * up through Parent.
 */
using System.Collections.Generic;

namespace Samples
{
    public class MenuFolder : MenuItem
    {
        private List<MenuItem> childs;

        public MenuFolder(string name)
            : base(name)
        {

            childs = new List<MenuItem>();
        }

        public int NumChilds
        {
            get
            {
                return childs.Count;
            }
        }

        /// <summary>
        /// Sets the child's Parent, which Menu uses to go back up and to build the saved path.
        /// </summary>
        public void Add(MenuItem item)
        {
            childs.Add(item);
            item.Parent = this;
        }

        public MenuItem this[int index]
        {
            get 
            {
                return childs[index];
            }
        }

        /// <summary>
        /// Disposes each child, so disposing the root tears down the whole tree.
        /// </summary>
        public override void Dispose()
        {
            if (childs != null)
            {
                foreach (MenuItem m in childs)
                {
                    m.Dispose();
                }
                childs.Clear();
            }
            childs = null;
        }
    }
}
