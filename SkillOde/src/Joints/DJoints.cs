namespace Skill.Ode.Joints
{
    public enum DAngularMotorMode
    {
        Euler = 1,
        User = 0,
    }

    public enum DJointParameters
    {
        /// <summary>
        /// Each axis group is offset by 0x100: for example HiStop2 is 0x100 + HiStop (1) = 0x101,
        /// and ERP3 is 0x200 + ERP (13) = 0x20d.
        /// </summary>
        Group = 0x100,
        ERP3 = 0x20d,
        SuspensionCFM3 = 0x20c,
        SuspensionERP3 = 523,
        StopCFM3 = 522,
        StopERP3 = 0x209,
        CFM3 = 0x208,
        Bounce3 = 0x207,
        FudgeFactor3 = 0x206,
        FMax3 = 0x205,
        Velocity3 = 0x202,
        HiStop3 = 0x201,
        LoStop3 = 0x200,
        /// <summary>
        /// Group3 equals LoStop3, Group2 equals LoStop2 and Group1 equals LoStop1, so these aliases
        /// cannot be told apart when converting a value to its name.
        /// </summary>
        Group3 = 0x200,
        ERP2 = 0x10d,
        SuspensionCFM2 = 0x10c,
        SuspensionERP2 = 0x10b,
        StopCFM2 = 0x10a,
        StopERP2 = 0x109,
        CFM2 = 0x108,
        Bounce2 = 0x107,
        FudgeFactor2 = 0x106,
        FMax2 = 0x105,
        Velocity2 = 0x102,
        HiStop2 = 0x101,
        LoStop2 = 0x100,
        Group2 = 0x100,
        ERP1 = 13,
        SuspensionCFM1 = 12,
        SuspensionERP1 = 11,
        StopCFM1 = 10,
        StopERP1 = 9,
        CFM1 = 8,
        Bounce1 = 7,
        FudgeFactor1 = 6,
        FMax1 = 5,
        Velocity1 = 2,
        HiStop1 = 1,
        LoStop1 = 0,
        Group1 = 0,
        /// <summary>
        /// The unnumbered names equal the axis 1 values, so CFM == CFM1 == 8.
        /// </summary>
        InGroup = 14,
        SuspensionCFM = 12,
        SuspensionERP = 11,
        StopCFM = 10,
        StopERP = 9,
        Bounce = 7,
        FudgeFactor = 6,
        FMax = 5,
        Velocity = 2,
        HiStop = 1,
        LoStop = 0,
        ERP = 13,
        CFM = 8,
    }

    /// <summary>
    /// Values are fixed to match the native joint type codes; Null is 8 and is distinct from None,
    /// which is 0.
    /// </summary>
    public enum DJointType
    {
        Null = 8,           // null joint
        Piston = 14,        // DJointPiston
        PU = 13,            // DJointPU
        PR = 12,            // DJointPR
        Plane2D = 11,       // DJointPlane2D
        LinearMotor = 10,   // DJointLinearMotor
        AngularMotor = 9,   // DJointAngularMotor
        Fixed = 7,          // DJointFixed
        Hinge2 = 6,         // DJointHinge2
        Universal = 5,      // DJointUniversal
        Contact = 4,        // DJointContact
        Slider = 3,         // DJointSlider
        Hinge = 2,          // DJointHinge
        Ball = 1,           // DJointBall
        None = 0,           // Unknown
    } // end of DJointType enum
} // end of the ODE.Joints namespace
