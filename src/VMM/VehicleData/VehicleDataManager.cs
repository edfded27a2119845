/*
 * Holds one session's vehicle properties in three dictionaries keyed by the library's property
 * ids, one for each value kind: strings, enum values stored as uint, and floats. The constructor
 * gives every id a default in the dictionary for its kind, so the typed getters always find their
 * key. Load fetches each value for a session and reports the library's status afterward. Save
 * pushes every value back, but only for session 0, and then asks the library to keep them.
 * VehiclePropertyChangedInBL reloads the same session and raises VehiclePropertiesChanged. The
 * typed properties touch only the dictionaries, so edits reach the library only through Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UILayer.Enums;
using UILayer.VMM.Common;

namespace UILayer.VMM.VehicleData
{
    /// <summary>
    /// The vehicle properties of one session, read from the measurement library by Load. Session 0
    /// is the live vehicle, whose changed properties Save writes back; a recording's properties
    /// are read only.
    /// </summary>
    public class VehicleDataManager : IVehicleDataManager
    {
        /// <summary>
        /// The library's ids of the vehicle properties.
        /// </summary>
        private enum VehicleProperty : uint
        {
            /// <summary>
            /// Ids run consecutively from VIN = 1 to DSFlangeBoltCircleDiameterMm = 24. Inserting
            /// or reordering members changes the ids sent to the library.
            /// </summary>
            VIN = 1,
            Year,
            Make,
            Model,
            EngineType,
            DriveType,
            UJointType,
            TireWidthFront,
            TireAspectRatioFront,
            TireDiameterFront,
            TireWidthRear,
            TireAspectRatioRear,
            TireDiameterRear,
            TireSizeUoM,
            PulleyCrankshaft,
            PulleyACCompressor,
            PulleyWaterPump,
            PulleyPowerSteering,
            PulleyAlternator,
            PulleyAccessory,
            AxelRatio,
            DSFrontCircumferenceMm,
            DSRearCircumferenceMm,
            DSFlangeBoltCircleDiameterMm
        }

        /// <summary>
        /// These two arrays decide the dictionary each id belongs to, and any member in neither
        /// becomes a float. A new member therefore defaults to float unless it is listed here.
        /// </summary>
        private static readonly VehicleProperty[] StringProperties = { VehicleProperty.VIN, VehicleProperty.Year, VehicleProperty.Make, VehicleProperty.Model };
        private static readonly VehicleProperty[] EnumProperties = { VehicleProperty.EngineType, VehicleProperty.DriveType, VehicleProperty.UJointType, VehicleProperty.TireSizeUoM };

        /// <summary>
        /// Created and loaded on the first read of LiveVehicleDataManager, then reused.
        /// </summary>
        private static VehicleDataManager _liveVehicleDataManager;

        /// <summary>
        /// Each dictionary's key set is fixed by the constructor, and Load and Save walk those
        /// keys: 4 strings, 4 enums and 16 floats.
        /// </summary>
        private readonly Dictionary<VehicleProperty, string> _strings = new Dictionary<VehicleProperty, string>();
        private readonly Dictionary<VehicleProperty, uint> _enums = new Dictionary<VehicleProperty, uint>();
        private readonly Dictionary<VehicleProperty, float> _floats = new Dictionary<VehicleProperty, float>();
        /// <summary>
        /// Stays 0 until Load, so an instance that was never loaded counts as live for Save.
        /// </summary>
        private uint _sessionId;

        public VehicleDataManager()
        {
            // Enum.GetValues yields all 24 members, and each one is sorted by a linear Contains
            // over a four-element array.
            foreach (VehicleProperty property in Enum.GetValues(typeof(VehicleProperty)))
            {
                if (StringProperties.Contains(property))
                    _strings[property] = string.Empty;
                else if (EnumProperties.Contains(property))
                    _enums[property] = 0;
                else
                    _floats[property] = 0;
            }
        }

        /// <summary>
        /// The vehicle of the live session, loaded on first use.
        /// </summary>
        public static IVehicleDataManager LiveVehicleDataManager
        {
            get
            {
                if (_liveVehicleDataManager == null)
                {
                    VehicleDataManager manager = new VehicleDataManager();
                    manager.Load(0);
                    // Assigned only after Load has run, so the shared field never holds an
                    // instance that skipped loading.
                    _liveVehicleDataManager = manager;
                }
                return _liveVehicleDataManager;
            }
        }

        public event EventHandler VehiclePropertiesChanged;

        /// <summary>
        /// Year, make and model, separated by spaces; empty parts are left out.
        /// </summary>
        public string VehicleDescription
        {
            // For example, Year "2010", Make "" and Model "Civic" give "2010 Civic", and three
            // empty parts give "".
            get { return string.Join(" ", new[] { Year, Make, Model }.Where(x => !string.IsNullOrEmpty(x))); }
        }

        /// <summary>
        /// The setters turn null into empty, matching the constructor and Load, so the string
        /// getters never return null.
        /// </summary>
        public string VIN { get { return _strings[VehicleProperty.VIN]; } set { _strings[VehicleProperty.VIN] = value ?? string.Empty; } }
        public string Year { get { return _strings[VehicleProperty.Year]; } set { _strings[VehicleProperty.Year] = value ?? string.Empty; } }
        public string Make { get { return _strings[VehicleProperty.Make]; } set { _strings[VehicleProperty.Make] = value ?? string.Empty; } }
        public string Model { get { return _strings[VehicleProperty.Model]; } set { _strings[VehicleProperty.Model] = value ?? string.Empty; } }

        /// <summary>
        /// The casts are unchecked, so a library value with no named member is kept as its number.
        /// </summary>
        public Engine EngineType { get { return (Engine)_enums[VehicleProperty.EngineType]; } set { _enums[VehicleProperty.EngineType] = (uint)value; } }
        public Drive DriveType { get { return (Drive)_enums[VehicleProperty.DriveType]; } set { _enums[VehicleProperty.DriveType] = (uint)value; } }
        public UJoint UJointType { get { return (UJoint)_enums[VehicleProperty.UJointType]; } set { _enums[VehicleProperty.UJointType] = (uint)value; } }
        public TireUom TireSizeUoM { get { return (TireUom)_enums[VehicleProperty.TireSizeUoM]; } set { _enums[VehicleProperty.TireSizeUoM] = (uint)value; } }

        public float TireWidthFront { get { return _floats[VehicleProperty.TireWidthFront]; } set { _floats[VehicleProperty.TireWidthFront] = value; } }
        public float TireAspectRatioFront { get { return _floats[VehicleProperty.TireAspectRatioFront]; } set { _floats[VehicleProperty.TireAspectRatioFront] = value; } }
        public float TireDiameterFront { get { return _floats[VehicleProperty.TireDiameterFront]; } set { _floats[VehicleProperty.TireDiameterFront] = value; } }
        public float TireWidthRear { get { return _floats[VehicleProperty.TireWidthRear]; } set { _floats[VehicleProperty.TireWidthRear] = value; } }
        public float TireAspectRatioRear { get { return _floats[VehicleProperty.TireAspectRatioRear]; } set { _floats[VehicleProperty.TireAspectRatioRear] = value; } }
        public float TireDiameterRear { get { return _floats[VehicleProperty.TireDiameterRear]; } set { _floats[VehicleProperty.TireDiameterRear] = value; } }
        public float PulleyCrankshaft { get { return _floats[VehicleProperty.PulleyCrankshaft]; } set { _floats[VehicleProperty.PulleyCrankshaft] = value; } }
        public float PulleyACCompressor { get { return _floats[VehicleProperty.PulleyACCompressor]; } set { _floats[VehicleProperty.PulleyACCompressor] = value; } }
        public float PulleyWaterPump { get { return _floats[VehicleProperty.PulleyWaterPump]; } set { _floats[VehicleProperty.PulleyWaterPump] = value; } }
        public float PulleyPowerSteering { get { return _floats[VehicleProperty.PulleyPowerSteering]; } set { _floats[VehicleProperty.PulleyPowerSteering] = value; } }
        public float PulleyAlternator { get { return _floats[VehicleProperty.PulleyAlternator]; } set { _floats[VehicleProperty.PulleyAlternator] = value; } }
        public float PulleyAccessory { get { return _floats[VehicleProperty.PulleyAccessory]; } set { _floats[VehicleProperty.PulleyAccessory] = value; } }
        public float AxelRatio { get { return _floats[VehicleProperty.AxelRatio]; } set { _floats[VehicleProperty.AxelRatio] = value; } }
        public float DSFrontCircumferenceMm { get { return _floats[VehicleProperty.DSFrontCircumferenceMm]; } set { _floats[VehicleProperty.DSFrontCircumferenceMm] = value; } }
        public float DSRearCircumferenceMm { get { return _floats[VehicleProperty.DSRearCircumferenceMm]; } set { _floats[VehicleProperty.DSRearCircumferenceMm] = value; } }
        public float DSFlangeBoltCircleDiameterMm { get { return _floats[VehicleProperty.DSFlangeBoltCircleDiameterMm]; } set { _floats[VehicleProperty.DSFlangeBoltCircleDiameterMm] = value; } }

        /// <summary>
        /// Reads every property of the session; true when the library reports the request as
        /// successful.
        /// </summary>
        public bool Load(uint uSessionId)
        {
            // Stored before any read, so Save and VehiclePropertyChangedInBL use this session
            // afterward.
            _sessionId = uSessionId;
            // The loop writes into the same dictionary, so it walks a copy of the keys rather than
            // the live key collection.
            foreach (VehicleProperty property in _strings.Keys.ToList())
            {
                string value;
                NativeMethods.VMMController_Vehicle_GetStringProperty(uSessionId, (uint)property, out value);
                // A null from the library is stored as empty so the string getters stay non-null.
                _strings[property] = value ?? string.Empty;
            }
            foreach (VehicleProperty property in _enums.Keys.ToList())
            {
                uint value;
                NativeMethods.VMMController_Vehicle_GetEnumProperty(uSessionId, (uint)property, out value);
                _enums[property] = value;
            }
            foreach (VehicleProperty property in _floats.Keys.ToList())
            {
                float value;
                NativeMethods.VMMController_Vehicle_GetFloatProperty(uSessionId, (uint)property, out value);
                _floats[property] = value;
            }

            uint status;
            // The status is read once, after all the reads, and is the only thing the return value
            // depends on; 0 means success.
            NativeMethods.VMMController_Vehicle_GetStatus(out status);
            return status == 0;
        }

        /// <summary>
        /// Writes every property of the live vehicle back and has the library keep them. A
        /// recording's properties are not saved.
        /// </summary>
        public bool Save()
        {
            // A recording session returns false before any library call is made.
            if (_sessionId != 0)
                return false;

            // The set calls take no session id, and every value is written whether or not it
            // changed.
            foreach (KeyValuePair<VehicleProperty, string> property in _strings)
                NativeMethods.VMMController_Vehicle_SetStringProperty((uint)property.Key, property.Value);
            foreach (KeyValuePair<VehicleProperty, uint> property in _enums)
                NativeMethods.VMMController_Vehicle_SetEnumProperty((uint)property.Key, property.Value);
            foreach (KeyValuePair<VehicleProperty, float> property in _floats)
                NativeMethods.VMMController_Vehicle_SetFloatProperty((uint)property.Key, property.Value);

            // Called only after every value is set; the method returns true without reading a
            // status.
            NativeMethods.VMMController_Vehicle_SaveState();
            return true;
        }

        /// <summary>
        /// The library changed a property: reads them all again and tells the listeners.
        /// </summary>
        public void VehiclePropertyChangedInBL()
        {
            // Reloads the stored session first, so handlers read the new values; the event is
            // raised whatever Load returns.
            Load(_sessionId);
            // The handler is copied to a local so the null check and the call use the same
            // delegate.
            EventHandler handler = VehiclePropertiesChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
