/*
 * A menu leaf that pairs a display name with the demo that choosing it starts.
 */
namespace Samples
{
    public class MenuApp : MenuItem
    {
        public OdeDemo Demo
        {
            get;
            private set;
        }

        public MenuApp(string name, OdeDemo demo)
            : base(name)
        {
            Demo = demo;
        }


        public override void Dispose()
        {

        }
    }
}
