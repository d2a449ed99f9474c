// Stands in for XNA Framework 3.1 (renders no pixels): BasicEffect keeps its parameters; Begin and
// a pass Begin make it the device's active effect, whose World DrawIndexedPrimitives logs, placed
// on the screen through its View and Projection.
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.Graphics
{
    public sealed class EffectPool
    {
    }

    public sealed class BasicDirectionalLight
    {
        internal BasicDirectionalLight()
        {
        }

        public bool Enabled { get; set; }
        public Vector3 Direction { get; set; } = new Vector3(0f, 0f, -1f);
        public Vector3 DiffuseColor { get; set; } = new Vector3(1f, 1f, 1f);
    }

    public class BasicEffect : GraphicsResource
    {
        private readonly BasicDirectionalLight light0 = new BasicDirectionalLight();
        private readonly EffectTechnique technique;
        internal bool Begun;
        internal bool PassBegun;

        /// <summary>
        /// The effect pool is ignored here, whereas XNA uses it to let effects share parameters.
        /// </summary>
        public BasicEffect(GraphicsDevice device, EffectPool effectPool)
            : base(device)
        {
            technique = new EffectTechnique(this);
        }

        public Matrix World { get; set; } = Matrix.Identity;
        public Matrix View { get; set; } = Matrix.Identity;
        public Matrix Projection { get; set; } = Matrix.Identity;
        public float Alpha { get; set; } = 1f;
        public Vector3 DiffuseColor { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 AmbientLightColor { get; set; }
        public bool LightingEnabled { get; set; }
        public bool TextureEnabled { get; set; }
        public bool VertexColorEnabled { get; set; }

        public BasicDirectionalLight DirectionalLight0 { get { return light0; } }

        public EffectTechnique CurrentTechnique { get { return technique; } }

        /// <summary>
        /// Begin only makes this effect the device's active one for the text log. No shader state
        /// is applied, so the lighting, colour and alpha settings change nothing.
        /// </summary>
        public void Begin()
        {
            Begun = true;
            GraphicsDevice.ActiveEffect = this;
        }

        public void End()
        {
            Begun = false;
            Deactivate();
        }

        internal void Deactivate()
        {
            if (!Begun && !PassBegun && GraphicsDevice.ActiveEffect == this)
                GraphicsDevice.ActiveEffect = null;
        }
    }

    public sealed class EffectTechnique
    {
        private readonly EffectPassCollection passes;

        internal EffectTechnique(BasicEffect effect)
        {
            passes = new EffectPassCollection(new EffectPass(effect));
        }

        public EffectPassCollection Passes { get { return passes; } }
    }

    public sealed class EffectPassCollection
    {
        private readonly EffectPass[] passes;

        internal EffectPassCollection(params EffectPass[] passes)
        {
            this.passes = passes;
        }

        public EffectPass this[int index] { get { return passes[index]; } }
    }

    public sealed class EffectPass
    {
        private readonly BasicEffect effect;

        internal EffectPass(BasicEffect effect)
        {
            this.effect = effect;
        }

        public void Begin()
        {
            effect.PassBegun = true;
            effect.GraphicsDevice.ActiveEffect = effect;
        }

        public void End()
        {
            effect.PassBegun = false;
            effect.Deactivate();
        }
    }
}
