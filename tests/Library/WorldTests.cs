/*
 * Each test drives the ODE wrapper through a short simulation and checks positions, velocities,
 * forces and flags against values worked out by hand from the integration rules. Every test first
 * initializes the library, then builds a world with bodies, masses and sometimes a joint, and
 * steps it. It disposes what it created and closes the library only at the end.
 */
using System;
using Skill.Ode;
using Skill.Ode.Joints;
using Xunit;

namespace Skill.Ode.Tests.Library
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so this class and the sample tests
    /// can't initialize or close the shared library under each other.
    /// </summary>
    [Collection("Ode")]
    public class WorldTests
    {
        [Fact]
        public void BodyFallsUnderGravityByTheAmountOdeComputes()
        {
            // The library must be initialized before any world or body is created; the matching
            // Close comes only after every object is disposed.
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var body = new DBody(world);
            var mass = new DMass();
            // Total mass 2 with radius 0.5; free fall does not depend on mass, so these values
            // only make the body a valid dynamic body.
            mass.SetSphereTotal(2, 0.5f);
            body.Mass = mass;
            body.Position = new DVector3(0, 10, 0);
            // Semi-implicit Euler: v += g*h, then p += v*h, so after n steps y = 10 - g*h*h*n(n+1)/2.
            const float h = 0.01f;
            for (int i = 0; i < 10; i++)
                world.Step(h);
            // With h = 0.01 and n = 10: n(n+1)/2 = 55, so y = 10 - 10 * 0.0001 * 55 = 9.945, and v
            // = -10 * 0.01 * 10 = -1.
            Assert.Equal(10 - 10 * h * h * 55, body.Position.Y, 4);
            Assert.Equal(-10 * h * 10, body.LinearVelocity.Y, 4);
            Assert.Equal(0, body.Position.X, 6);
            body.Dispose();
            mass.Dispose();
            world.Dispose();
            DOde.Close();
            // Close must clear the initialized flag once every object from this test is gone.
            Assert.False(DOde.IsInitialized);
        }

        /// <summary>
        /// Compares each component to four decimal places, which absorbs single-precision rounding
        /// in the stepped values.
        /// </summary>
        static void AssertVector(float x, float y, float z, DVector3 v)
        {
            Assert.Equal(x, v.X, 4);
            Assert.Equal(y, v.Y, 4);
            Assert.Equal(z, v.Z, 4);
        }

        [Fact]
        public void ForcesTorquesAndFrameConversionsOfARotatedBody()
        {
            DOde.Initialize();
            var world = new DWorld();
            var body = new DBody(world);
            var mass = DMass.FromSphereTotal(2, 1);
            body.Mass = mass;
            Assert.Equal(2f, body.Mass.Mass);
            // A solid sphere has I = 2/5 m r^2 = 2/5 * 2 * 1 = 0.8 about each axis.
            Assert.Equal(0.8f, body.Mass.InteriaTensor[1, 1], 5);
            body.Position = new DVector3(1, 2, 3);
            // A quarter turn about Z sends body X to world Y, so body point (1,0,0) lies at
            // (1,2,3) + (0,1,0) = (1,3,3).
            var rz = DMatrix3.FromAxisAndAngle(0, 0, 1, (float)(Math.PI / 2));
            body.Rotation = rz;
            var res = new DVector3();
            body.GetRelativePointPosition(1, 0, 0, res);
            AssertVector(1, 3, 3, res);
            body.GetPositionRelativePoint(1, 3, 3, res);
            AssertVector(1, 0, 0, res);
            body.VectorToWorld(1, 0, 0, res);
            AssertVector(0, 1, 0, res);
            body.VectorFromWorld(0, 1, 0, res);
            AssertVector(1, 0, 0, res);

            body.AddForce(1, 0, 0);
            body.AddRelativeForce(1, 0, 0);
            // Force (0,0,1) at arm (1,0,0) gives torque (0,-1,0).
            body.AddForceAtPosition(0, 0, 1, 2, 2, 3);
            body.AddRelativeTorque(0, 1, 0);
            // World force (1,0,0), relative force (1,0,0) turned to (0,1,0), and (0,0,1) at the
            // point sum to (1,1,1).
            AssertVector(1, 1, 1, body.Force);
            // Relative torque (0,1,0) turns to (-1,0,0) in world axes; adding (0,-1,0) gives
            // (-1,-1,0).
            AssertVector(-1, -1, 0, body.Torque);
            // v = F h / m, w = T h / I with I = 2/5 m r^2 = 0.8.
            world.Step(0.5f);
            AssertVector(0.25f, 0.25f, 0.25f, body.LinearVelocity);
            AssertVector(-0.625f, -0.625f, 0, body.AngularVelocity);
            // Each coordinate grows by v h = 0.25 * 0.5 = 0.125.
            AssertVector(1.125f, 2.125f, 3.125f, body.Position);
            // Accumulated force is cleared by the step, so forces must be added again before each
            // step.
            AssertVector(0, 0, 0, body.Force);
            // v + w x r at r = (0,0,1).
            body.GetPointVelocity(1.125f, 2.125f, 4.125f, res);
            AssertVector(-0.375f, 0.875f, 0.25f, res);
            body.Dispose();
            world.Dispose();
            foreach (var d in new IDisposable[] { mass, rz, res }) d.Dispose();
            DOde.Close();
        }

        [Fact]
        public void WorldDefaultsDampingGravityModeAndFiniteRotationShapeTheStep()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            // Set before the body is created, because new bodies copy the world's damping, as the
            // next assertion checks.
            world.SetDamping(0.1f, 0);
            var body = new DBody(world);
            Assert.Equal(0.1f, body.LinearDamping);
            body.GravityMode = 0;
            body.LinearVelocity = new DVector3(10, 0, 0);
            // Clamps the angular speed of 10 down to 1 during the step.
            body.MaxAngularSpeed = 1;
            body.AngularVelocity = new DVector3(0, 0, 10);
            world.Step(0.1f);
            // No gravity on this body; damping scales v by (1 - 0.1) after the move.
            AssertVector(1, 0, 0, body.Position);
            AssertVector(9, 0, 0, body.LinearVelocity);
            AssertVector(0, 0, 1, body.AngularVelocity);

            // A finite rotation turns by exactly |w| h: 90 degrees here.
            body.SetDamping(0, 0);
            body.MaxAngularSpeed = float.MaxValue;
            // Resetting to identity lets the check below see only this step's quarter turn.
            body.Rotation = DMatrix3.Identity;
            body.FiniteRotationMode = 1;
            body.AngularVelocity = new DVector3(0, 0, (float)(Math.PI / 2));
            world.Step(1);
            var res = new DVector3();
            body.VectorToWorld(1, 0, 0, res);
            AssertVector(0, 1, 0, res);

            // QuickStep integrates a free body as Step does: v = g h, y = g h^2, then the world's
            // damping default scales v by 0.9.
            var falling = new DBody(world);
            world.QuickStepNumIterations = 5;
            world.QuickStep(0.1f);
            AssertVector(0, -0.9f, 0, falling.LinearVelocity);
            AssertVector(0, -0.1f, 0, falling.Position);
            falling.Dispose();
            body.Dispose();
            world.Dispose();
            res.Dispose();
            DOde.Close();
        }

        [Fact]
        public void JointedBodyFollowsWorldErpCfmAndAutoDisableDefaults()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.ERP = 0.5f;
            world.CFM = 1;
            // Set before creating the body so it copies the flag and the step count.
            world.AutoDisableFlag = true;
            world.AutoDisableSteps = 3;
            Assert.True(world.AutoDisableFlag);
            var body = new DBody(world);
            Assert.Equal(1, body.AutoDisableFlag);
            Assert.Equal(3, body.AutoDisableSteps);
            var mass = DMass.FromSphereTotal(1, 1);
            body.Mass = mass;
            var ball = new DBall(world);
            ball.Attach(body, null);
            ball.Anchor1 = new DVector3(0, 0, 0);
            // A jointed body at rest is disabled by the third idle step.
            world.Step(1);
            world.Step(1);
            Assert.True(body.IsEnabled);
            world.Step(1);
            Assert.False(body.IsEnabled);
            // Re-enabled so that the next step acts on the body again.
            body.Enable();
            // Puts the body one unit from the anchor, so the joint error is 1.
            body.Position = new DVector3(1, 0, 0);
            // With ERP e and CFM c the joint pulls back by e*err/(1 + c m/h) per step (h = 1, m = 1).
            world.Step(1);
            // 0.5 * 1 / (1 + 1 * 1 / 1) = 0.25 of pull-back leaves x at 0.75.
            AssertVector(0.75f, 0, 0, body.Position);
            ball.Dispose();
            body.Dispose();
            world.Dispose();
            mass.Dispose();
            DOde.Close();
        }
    }
}
