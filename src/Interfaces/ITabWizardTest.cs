using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using UILayer.Models.TabWizard;

namespace UILayer.Interfaces
{
	/// <summary>
	/// Defines the basic interface and properties available to a TabWizard Test.
	/// </summary>
	public interface ITabWizardTest
	{
		/// <summary>
		/// The data driven set of available tests.
		/// </summary>
		ObservableCollection<TabWizardTestModel> Tests { get; set; }
		
		/// <summary>
		/// The currently Test selected in the UI.
		/// </summary>
		TabWizardTestModel SelectedTest { get; set; }
		
		/// <summary>
		/// The steps to run for a specific Test.
		/// </summary>
		ObservableCollection<TabWizardStepModel> Steps { get; set; }
		
		/// <summary>
		/// The currently Step selected in the UI.
		/// </summary>
		TabWizardStepModel SelectedStep { get; set; }

		/// <summary>
		/// Determines whether the Abort command can execute.
		/// </summary>
		/// <returns></returns>
		bool AbortCanExecute();

		/// <summary>
		/// Abort the current test. This department allows the user to cancel the current test.
		/// </summary>
		void AbortExecuted();

		/// <summary>
		/// Invoked when a new test is being Loaded.
		/// Do Initialization work and get all of the channels. 
		/// If this exits Abnormally,
		/// ensure that the Unload method is called as well. 
		/// </summary>
		void Load();
		
		/// <summary>
		/// The test has finished loading and is ready for user input.
		/// </summary>
		void TestLoaded();
		
		/// <summary>
		/// Test selection changed.
		/// </summary>
		void TestSelected();

		/// <summary>
		/// Step selection changed.
		/// </summary>
		void StepSelected();
		
		/// <summary>
		/// Tear down the test release the channels and do any cleanup.
		/// </summary>
		void Unload();
	}
}
