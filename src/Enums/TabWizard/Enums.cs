using System.ComponentModel;

namespace UILayer.Enums.TabWizard
{
	/// <summary>
	/// Defines the state of a Test.
	/// </summary>
	public enum TabWizardTestState : int
	{
		/// <summary>
		/// The test is in progress.
		/// </summary>
		[Description("The test is in progress")]
		InProgress = 0,

		/// <summary>
		/// The test is complete and passed.
		/// </summary>
		[Description("All steps are complete and and the test passed")]
		Complete = 1,
		
		/// <summary>
		/// The test has not been started.
		/// </summary>
		[Description("The test has not been started")]
		NotStarted = 2,
		
		/// <summary>
		/// User has explicitly quit the test.
		/// </summary>
		[Description("The test has been aborted")]
		Aborted = 3
	}

	/// <summary>
	/// Defines the state of a test's Step.
	/// </summary>
	public enum TabWizardTestStepState : int
	{
		/// <summary>
		/// The test has not been run.
		/// </summary>
		[Description("The step has not been run")]
		NotRun = 0,

		/// <summary>
		/// The test is in an Error State.
		/// </summary>
		[Description("The step is in error")]
		Error = 1,
		
		/// <summary>
		/// The test is in progress.
		/// </summary>
		[Description("The step is in progress")]
		InProgress = 2,
		
		/// <summary>
		/// The test has passed.
		/// </summary>
		[Description("The step passed")]
		Passed = 3,
	}
}
