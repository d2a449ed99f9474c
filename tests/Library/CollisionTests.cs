using System;
using Skill.Ode;
using Skill.Ode.Geometries;
using Skill.Ode.Joints;
using Xunit;

namespace Skill.Ode.Tests.Library
{
    [Collection("Ode")]
    public class CollisionTests
    {
        [Fact]
        public void BoxOnPlaneGivesFourCornerContactsInTheContactArray()
        {
            DOde.Initialize();
            var plane = new DPlane(null, 0, 1, 0, 0);
            var box = new DBox(null, 2, 2, 2);
            box.Position = new DVector3(0, 0.5f, 0);
            var contacts = new DContactInfoArray(4);
            // The box's four lower corners are 0.5 below y=0; moving the box (geom 1) up along
            // the normal by the depth separates it.
            Assert.Equal(4, DGeometry.Collide(box, plane, 4, contacts));
            float sumX = 0, sumZ = 0;
            for (int i = 0; i < 4; i++)
            {
                DContactGeom g = contacts[i].Geom;
                Assert.Equal(0.5f, g.Depth, 5);
                Assert.Equal(new[] { 0f, 1f, 0f }, new[] { g.Normal.X, g.Normal.Y, g.Normal.Z });
                Assert.Equal(-0.5f, g.Position.Y, 5);
                Assert.Equal(1f, Math.Abs(g.Position.X), 5);
                Assert.Equal(1f, Math.Abs(g.Position.Z), 5);
                sumX += g.Position.X;
                sumZ += g.Position.Z;
                Assert.Same(box, g.Geom1);
                Assert.Same(plane, g.Geom2);
            }
            Assert.Equal(0f, sumX, 5);
            Assert.Equal(0f, sumZ, 5);
            contacts.Dispose();
            box.Dispose();
            plane.Dispose();
            DOde.Close();
        }

        [Fact]
        public void ContactJointsFromTheNearCallbackRestASphereOnThePlane()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var group = new DJointGroup();
            var space = new DHashSpace();
            var plane = new DPlane(space, 0, 1, 0, 0);
            var sphere = new DSphere(space, 0.5f);
            var body = new DBody(world);
            var mass = new DMass();
            mass.SetSphereTotal(1, 0.5f);
            body.Mass = mass;
            body.Position = new DVector3(0, 2, 0);
            sphere.Body = body;
            var contacts = new DContactInfoArray(1);
            object seenData = null;
            // As Chain1: one contact per pair, a contact joint for one step, then the group is
            // emptied. Nothing in the callback may throw, as it runs under a native frame.
            space.NearCallback = (data, o1, o2) =>
            {
                seenData = data;
                if ((o1 == sphere && o2 == plane) || (o1 == plane && o2 == sphere))
                {
                    contacts[0].Surface.Mode = DSurfaceParametersMode.Approx0;
                    contacts[0].Surface.Mu = 0.1f;
                    if (DGeometry.Collide(o1, o2, 1, contacts) > 0)
                        new DContact(world, group, contacts[0]).Attach(o1.Body, o2.Body);
                }
            };
            var tag = new object();
            for (int i = 0; i < 300; i++)
            {
                space.Collide(tag);
                world.Step(0.01f);
                group.Empty();
            }
            Assert.Same(tag, seenData);
            // It fell 1.5 in about 0.55 s and then rests with its centre a radius above the plane.
            Assert.Equal(0.5f, body.Position.Y, 2);
            Assert.Equal(0f, body.LinearVelocity.Y, 2);
            contacts.Dispose();
            body.Dispose();
            mass.Dispose();
            space.Dispose();
            group.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void BounceOneSendsTheSphereBackUpAtItsImpactSpeed()
        {
            DOde.Initialize();
            var world = new DWorld();
            world.Gravity = new DVector3(0, -10, 0);
            var group = new DJointGroup();
            var plane = new DPlane(null, 0, 1, 0, 0);
            var sphere = new DSphere(null, 0.5f);
            var body = new DBody(world);
            var mass = new DMass();
            mass.SetSphereTotal(1, 0.5f);
            body.Mass = mass;
            body.Position = new DVector3(0, 1.5f, 0);
            sphere.Body = body;
            var contacts = new DContactInfoArray(1);
            float impact = 0;
            for (int i = 0; i < 100 && impact == 0; i++)
            {
                float before = body.LinearVelocity.Y;
                if (DGeometry.Collide(sphere, plane, 1, contacts) > 0)
                {
                    DSurfaceParameters s = contacts[0].Surface;
                    s.Mode = DSurfaceParametersMode.Bounce;
                    s.Mu = 0;
                    s.Bounce = 1;
                    s.BounceVelocity = 0;
                    new DContact(world, group, contacts[0]).Attach(body, null);
                    impact = before;
                }
                world.Step(0.01f);
                group.Empty();
            }
            // A fall of 1 gives an impact speed near sqrt(2 * 10 * 1); bounce 1 reverses it.
            Assert.InRange(impact, -4.8f, -4.4f);
            Assert.Equal(-impact, body.LinearVelocity.Y, 1);
            contacts.Dispose();
            body.Dispose();
            mass.Dispose();
            sphere.Dispose();
            plane.Dispose();
            group.Dispose();
            world.Dispose();
            DOde.Close();
        }

        [Fact]
        public void SphereOnAConvexCubeTouchesItsTopFace()
        {
            DOde.Initialize();
            // The cube |x|,|y|,|z| <= 1: point i has x, y, z = +1 where bit 0, 1, 2 of i is set;
            // each face lists its points counter-clockwise seen from outside.
            float[] planes = { 1, 0, 0, 1, -1, 0, 0, 1, 0, 1, 0, 1, 0, -1, 0, 1, 0, 0, 1, 1, 0, 0, -1, 1 };
            var points = new float[24];
            for (int i = 0; i < 8; i++)
                for (int k = 0; k < 3; k++)
                    points[3 * i + k] = (i >> k & 1) == 1 ? 1 : -1;
            uint[] polygons = { 4, 1, 3, 7, 5, 4, 0, 4, 6, 2, 4, 2, 6, 7, 3, 4, 0, 1, 5, 4, 4, 4, 5, 7, 6, 4, 0, 2, 3, 1 };
            var cube = new DConvex(null, planes, 6, points, 8, polygons);
            // The geom keeps its own copies: clearing the caller's arrays changes nothing.
            Array.Clear(planes);
            Array.Clear(points);
            Array.Clear(polygons);
            var sphere = new DSphere(null, 1);
            sphere.Position = new DVector3(0.25f, 1.5f, -0.25f);
            var contacts = new DContactInfoArray(1);
            Assert.Equal(1, DGeometry.Collide(sphere, cube, 1, contacts));
            DContactGeom g = contacts[0].Geom;
            Assert.Equal(0.5f, g.Depth, 4);
            Assert.Equal(new[] { 0f, 1f, 0f }, new[] { g.Normal.X, g.Normal.Y, g.Normal.Z });
            contacts.Dispose();
            sphere.Dispose();
            cube.Dispose();
            DOde.Close();
        }

        [Fact]
        public void SpaceListsItsGeomsAndDisownsThemWhenDisposed()
        {
            DOde.Initialize();
            foreach (DSpace space in new DSpace[] { new DSimpleSpace(), new DSweepAndPruneSpace(default(DSpace), DSweepAndPruneSpace.SapAxes.XYZ) })
            {
                var sphere = new DSphere(space, 1);
                Assert.Equal(1, space.NumGeoms);
                Assert.Same(sphere, space[0]);
                Assert.Same(space, sphere.Container);
                // ODE destroys the sphere with the space (cleanup mode 1), so its wrapper must not.
                Assert.Equal(1, space.CleanupMode);
                space.Dispose();
                Assert.False(sphere.IsRegistered);
                sphere.Dispose();
            }
            DOde.Close();
        }
    }
}
