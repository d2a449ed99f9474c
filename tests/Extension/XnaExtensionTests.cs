/*
 * Checks the Skill.Ode.Extension methods that copy ODE vectors, matrices and quaternions to XNA
 * types and back, either as new values or into an existing variable passed by ref. The body test
 * builds a real ODE world and body, so it calls DOde.Initialize first and disposes the body and
 * world before DOde.Close. The matrix and quaternion tests compare elements one by one after a
 * round trip.
 */
using System;
using Microsoft.Xna.Framework;
using Skill.Ode;
using Skill.Ode.Extension;
using Xunit;

namespace Skill.Ode.Tests.Extension
{
    [Collection("Ode")]
    public class XnaExtensionTests
    {
        [Fact]
        public void VectorsConvertBothWaysAndIntoExistingValues()
        {
            DVector3 d3 = new Vector3(1, 2, 3).ToOde();
            Assert.Equal(new Vector3(1, 2, 3), d3.ToXna());
            Vector3 x3 = new Vector3(9, 9, 9);
            new DVector3(4, 5, 6).ToXna(ref x3);
            Assert.Equal(new Vector3(4, 5, 6), x3);
            new Vector3(7, 8, 9).ToOde(ref d3);
            Assert.Equal(new[] { 7f, 8f, 9f }, new[] { d3.X, d3.Y, d3.Z });

            DVector4 d4 = new Vector4(1, 2, 3, 4).ToOde();
            Assert.Equal(new Vector4(1, 2, 3, 4), d4.ToXna());
            Vector4 x4 = new Vector4();
            new Vector4(5, 6, 7, 8).ToOde(ref d4);
            d4.ToXna(ref x4);
            Assert.Equal(new Vector4(5, 6, 7, 8), x4);
        }

        [Fact]
        public void BodyWorldMatrixMovesAPointTheWayOdeMovesIt()
        {
            DOde.Initialize();
            var world = new DWorld();
            var body = new DBody(world);
            body.Position = new DVector3(1, 2, 3);
            body.Quaternion = DQuaternion.FromAxisAndAngle(0, 0, 1, MathHelper.PiOver2);

            Matrix m = body.WorldMatrix.ToXna();
            // ODE turns (1, 0, 0) a quarter about Z to (0, 1, 0), then moves it by the position.
            Vector3 p = Vector3.Transform(new Vector3(1, 0, 0), m);
            // The quarter turn sends (1, 0, 0) to (0, 1, 0), and adding (1, 2, 3) gives (1, 3, 3);
            // the third argument is the number of decimal places compared.
            Assert.Equal(1, p.X, 5);
            Assert.Equal(3, p.Y, 5);
            Assert.Equal(3, p.Z, 5);

            DMatrix3 r = m.ToOde3();
            Matrix back = new Matrix();
            r.ToXna(ref back);
            Assert.Equal(m, back);
            // m's M41 is the position's X, 1, so seeing 1 after zeroing shows that ToOde3(ref r)
            // overwrites r rather than keeping its old value.
            r.M41 = 0;
            m.ToOde3(ref r);
            Assert.Equal(1, r.M41);

            body.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void Matrix4CopiesEveryElementBothWays()
        {
            Matrix m = Matrix.CreateFromYawPitchRoll(0.3f, 0.2f, 0.1f) * Matrix.CreateTranslation(4, 5, 6);
            // M14 is moved off 0, where rotation times translation leaves it, so a copy that
            // skipped that element would fail.
            m.M14 = 0.5f;
            DMatrix4 d = m.ToOde4();
            Assert.Equal(m, d.ToXna());
            Matrix x = Matrix.Identity;
            d.ToXna(ref x);
            Assert.Equal(m, x);
            Matrix.Identity.ToOde4(ref d);
            Assert.Equal(Matrix.Identity, d.ToXna());
        }

        [Fact]
        public void QuaternionsKeepOdesWFirstOrder()
        {
            Assert.Equal(new Quaternion(0, 0, 0, 1), DQuaternion.Identity.ToXna());

            // A quarter turn about Z has half-angle π/4, so the expected quaternion is (0, 0, sin
            // π/4, cos π/4), about 0.7071 for both Z and W.
            float half = MathHelper.PiOver4;
            DQuaternion q = DQuaternion.FromAxisAndAngle(0, 0, 1, MathHelper.PiOver2);
            Quaternion x = q.ToXna();
            Assert.Equal(0, x.X, 6);
            Assert.Equal((float)Math.Sin(half), x.Z, 6);
            Assert.Equal((float)Math.Cos(half), x.W, 6);

            DQuaternion back = x.ToOde();
            Assert.Equal(q.W, back.W);
            Quaternion into = new Quaternion();
            back.ToXna(ref into);
            Assert.Equal(x, into);
            new Quaternion(0, 0, 0, 1).ToOde(ref back);
            Assert.Equal(1, back.W);
        }
    }
}
