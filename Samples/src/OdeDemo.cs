using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Samples
{
    /// <summary>
    /// An OdeDemo is a state machine; this is the base class.
    /// </summary>
    public abstract class OdeDemo
    {
        /// <summary>
        /// A fresh mapper is made for each demo instance, so key bindings are not shared between
        /// demos.
        /// </summary>
        protected KeyboardMapper mapper;
        public DemoFramework Framework { get; private set; }

        /// <summary>
        /// Constructs a new demo given the demo framework (allows manipulation of render and physics managers)
        /// </summary>
        public OdeDemo(DemoFramework framework)
        {
            // Framework is set only here, so it stays fixed for the life of the demo.
            Framework = framework;
            mapper = new KeyboardMapper();
        }

        /// <summary>
        /// Called on every frame to update the state of Demo
        /// </summary>
        /// <remarks>
        /// Since ODE demos are state machines, this is a crude generalization of high priority update functions.
        /// </remarks>
        public abstract void StepDemo(GameTime gameTime);

        /// <summary>
        /// Called when demo is first engaged
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Called when demo is replaced.  
        /// </summary>
        /// <remarks>
        /// "Clean up entities created by this demo!"
        /// </remarks>
        public abstract void Quit();

        /// <summary>
        /// Visualization!  passes back strings that overlay on the screen; use this information to display what this demo is about or what keys do.
        /// </summary>
        /// <remarks>
        /// If a demo doesn't need to display anything, returns null.
        /// </remarks>
        /// <returns>List of strings to overlay during OnFrame</returns>
        public virtual string[] GetHelpString()
        {
            // A null return means there is no overlay text, so callers must check for null before
            // using the result rather than expect an empty array.
            return null;
        }
    }
}
