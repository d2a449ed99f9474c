/*
 * Starts the demo framework with a menu listing six demos, and disposes the framework when Run
 * returns.
 */
using Skill;
using Skill.Ode;
using Skill.Ode.Geometries;
using Skill.Ode.Joints;

namespace Samples
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (Demoes d = new Demoes())
            {
                d.Run();
            }
        }

        private class Demoes : DemoFramework
        {
            /// <summary>
            /// Items appear in the menu in the order they are added; each demo object is created
            /// once here and reused whenever its entry is chosen.
            /// </summary>
            protected override void CreateMenuItems()
            {
                MenuApp basket = new MenuApp("Basket", new Demos.Basket(this));
                Menu.Root.Add(basket);


                MenuApp buggy = new MenuApp("Buggy", new Demos.Buggy(this));
                Menu.Root.Add(buggy);

                MenuApp chain1 = new MenuApp("Chain1", new Demos.Chain1(this));
                Menu.Root.Add(chain1);

                MenuApp chain2 = new MenuApp("Chain2", new Demos.Chain2(this));
                Menu.Root.Add(chain2);

                MenuApp crash = new MenuApp("Crash", new Demos.Crash(this));
                Menu.Root.Add(crash);


                MenuApp hinge = new MenuApp("Hinge", new Demos.Hinge(this));
                Menu.Root.Add(hinge);
            }
        }
    }
}
