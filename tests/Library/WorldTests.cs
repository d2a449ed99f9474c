using System;
using Skill.Ode;
using Xunit;

namespace Skill.Ode.Tests.Library
{
    [Collection("Ode")]
    public class WorldTests
    {
        [Fact]
        public void BodyFallsUnderGravityByTheAmountOdeComputes()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var body = new DBody(world);
            var mass = new DMass();
            mass.SetSphereTotal(2, 0.5f);
            body.Mass = mass;
            body.Position = new DVector3(0, 10, 0);
            // Semi-implicit Euler: v += g*h, then p += v*h, so after n steps y = 10 - g*h*h*n(n+1)/2.
            const float h = 0.01f;
            for (int i = 0; i < 10; i++)
                world.Step(h);
            Assert.Equal(10 - 10 * h * h * 55, body.Position.Y, 4);
            Assert.Equal(-10 * h * 10, body.LinearVelocity.Y, 4);
            Assert.Equal(0, body.Position.X, 6);
            body.Dispose();
            mass.Dispose();
            world.Dispose();
            DOde.Close();
            Assert.False(DOde.IsInitialized);
        }
    }
}
