namespace UILayer.Models.DriveshaftBalance
{
	/// <summary>
	/// Defines the enumeration values specific to Steps 
	/// or User Intrctions required to complete a Driveshaft Balance.
	/// </summary>
	public enum DriveshaftStepEnum
	{
		/// <summary>
		/// No member is 0, so a default DriveshaftStepEnum matches none. Values run from 1 to 22
		/// (0x0016). The step labels in the trailing remarks are separate from them:
		/// STEP_BASE_MEASUREMENT_MEASURE is 6 but is labelled 5.
		/// </summary>
		STEP_VEHICLE_PREP_SINGLE_PLANE = 0x0001,         // 3 step process for Vehicle Prep.
		STEP_VEHICLE_PREP_DUAL_PLANE = 0x0002,           // 3 STEP
		STEP_VEHICLE_PREP_DUAL_HOSE_CLAMP = 0x0003,      // 3 STEP

		STEP_VEHICLE_PREP_PF = 0x0004,                    // 4 STEP Pinion Flange
		STEP_BASE_MEASUREMENT_ENTER_SPEED = 0x0005,       // 4 STEP Enter the special and power level and verify connections.
		STEP_BASE_MEASUREMENT_MEASURE = 0x0006,           // 5 STEP

		STEP_TEST_WT_INSTALL_FRONT = 0x0007,              // 6 STEP
		STEP_TEST_WT_MEASURE_FRONT = 0x0008,              // 7 STEP

		STEP_TEST_WT_INSTALL_REAR = 0x0009,               // 8 STEP
		STEP_TEST_WT_MEASURE_REAR = 0x000A,               // 9 STEP

		STEP_TEST_WT_INSTALL_DHC_FRONT = 0x000B,          // 10 STEP
		STEP_TEST_WT_INSTALL_DHC_REAR = 0x000C,           // 11 STEP
		STEP_TEST_WT_MEASURE_DHC = 0x000D,                // 10 STEP

		STEP_TEST_WT_INSTALL_PF = 0x000E,                 // PF STEP
		STEP_TEST_WT_MEASURE_PF = 0x000F,                 // PF STEP

		STEP_INITIAL_IMB = 0x0010,                        // 12 STEP

		STEP_BAL_SOL_INSTALL_DHC = 0x0011,                // 13 STEP
		STEP_BAL_SOL_INSTALL_FRONT = 0x0012,              // 14 STEP
		STEP_BAL_SOL_INSTALL_REAR = 0x0013,               // 15 STEP

		STEP_BAL_SOL_INSTALL_PF = 0x0014,                 // PF STEP

		STEP_VERIFY_MEASURE = 0x0015,                     // 16 STEP
		STEP_TEST_SUMMARY = 0x0016,                        // 17 STEP
	}

	/// <summary>
	/// Defines the enumeration values for Specific Driveshaft Balance Tests.
	/// </summary>
	public enum DriveshaftTestEnum // Driveshaft Balance
	{
		/// <summary>
		/// This also starts at 1, unlike DSTestType, where SINGLE is 0. Casting DSTestType.DUAL (1)
		/// gives DSB_SINGLE_REAR.
		/// </summary>
		DSB_SINGLE_REAR = 0x00001,       // One Piece Single, Two Piece Rear
		DSB_SINGLE_FRONT = 0x00002,       // Two Piece Front Single plane
		DSB_DUAL_PLANE = 0x00003,       // One Piece Dual plane
		DSB_DUAL_HOSE_FRONT = 0x00004,       // One Piece Dual Hose Clamp , Two Piece Front Dual Hose Clamp
		DSB_DUAL_HOSE_REAR = 0x00005,       // Two Piece Rear dual hose clamp
		DSB_PINION_FLANGE = 0x00006,       // Single plane 1P and 2P
	}
}
