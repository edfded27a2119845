using System;
using UILayer.Enums;

namespace UILayer.VMM.VehicleData
{
    /// <summary>
    /// Interface for Vehicle Data Manager
    /// </summary>
    public interface IVehicleDataManager
    {
        /// <summary>
        /// Plain EventHandler: subscribers learn nothing about which property changed and must
        /// re-read what they use.
        /// </summary>
        event EventHandler VehiclePropertiesChanged;

        /// <summary>
        /// Vehicle Description
        /// </summary>
        string VehicleDescription { get; }

        /// <summary>
        /// VIN
        /// </summary>
        string VIN { get; set; }

        /// <summary>
        /// Year
        /// </summary>
        string Year { get; set; }

        /// <summary>
        /// Make
        /// </summary>
        string Make { get; set; }

        /// <summary>
        /// Model
        /// </summary>
        string Model { get; set; }

        /// <summary>
        /// Engine Type
        /// </summary>
        Engine EngineType { get; set; }

        /// <summary>
        /// Drive Type
        /// </summary>
        Drive DriveType { get; set; }

        /// <summary>
        /// U-Joint type
        /// </summary>
        UJoint UJointType { get; set; }

        /// <summary>
        /// Front tire width (in user units)
        /// </summary>
        float TireWidthFront { get; set; }


        /// <summary>
        /// Front tire aspect ratio
        /// </summary>
        float TireAspectRatioFront { get; set; }

        /// <summary>
        /// Front tire diameter (in user units
        /// </summary>
        float TireDiameterFront { get; set; }

        /// <summary>
        /// Rear tire width (in user units)
        /// </summary>
        float TireWidthRear { get; set; }


        /// <summary>
        /// Rear tire aspect ratio
        /// </summary>
        float TireAspectRatioRear { get; set; }

        /// <summary>
        /// Rear tire diameter (in user units
        /// </summary>
        float TireDiameterRear { get; set; }

        /// <summary>
        /// Tire measurement unit of measure (IN/CM)
        /// </summary>
        TireUom TireSizeUoM { get; set; }

        /// <summary>
        /// Crankshaft pulley drive ratio
        /// </summary>
        float PulleyCrankshaft { set; get; }

        /// <summary>
        /// A/C Compressor pulley drive ratio
        /// </summary>
        float PulleyACCompressor { set; get; }

        /// <summary>
        /// Water Pump pulley drive ratio
        /// </summary>
        float PulleyWaterPump { set; get; }

        /// <summary>
        /// Pulley Power Steering drive ratio
        /// </summary>
        float PulleyPowerSteering { set; get; }

        /// <summary>
        /// Pulley Alternator drive ratio
        /// </summary>
        float PulleyAlternator {set; get;}

        /// <summary>
        /// Accessory pulley drive ratio
        /// </summary>
        float PulleyAccessory { set; get; }



        /// <summary>
        /// Plain float; nothing in this contract rejects zero, negative or NaN values.
        /// </summary>
        float AxelRatio { set; get; }

        /// <summary>
        /// The Mm suffix marks a fixed millimetre unit, unlike the tire sizes above, which follow
        /// TireSizeUoM.
        /// </summary>
        float DSFrontCircumferenceMm { set; get; }

        float DSRearCircumferenceMm { set; get; }

        float DSFlangeBoltCircleDiameterMm { set; get; }

        /// <summary>
        /// Load the vehicle data
        /// </summary>
        /// <param name="uSessionId">session ID</param>
        bool Load(uint uSessionId);

        /// <summary>
        /// Save the vehicle data
        /// </summary>
        bool Save();

        /// <summary>
        /// Takes no arguments, so it cannot say which property changed.
        /// </summary>
        void VehiclePropertyChangedInBL();
    }
}
