using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using UILayer.Models.TabWizard;

namespace UILayer.Interfaces
{
	/// <summary>
	/// Presents a user interface to lead a Novice user through a series of steps.
	/// </summary>
	public interface ITabWizard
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
		/// Determines whether the exit command can execute.
		/// </summary>
		bool ExitCanExecute();

		/// <summary>
		/// Exit the current test and stop VIM. Pop up dialog to ask user if they wish to continue.
		/// </summary>
		void ExitExecuted();

		/// <summary>
		/// Test selection changed.
		/// </summary>
		void TestSelected();

		/// <summary>
		/// Step selection changed.
		/// </summary>
		void StepSelected();
	}
}
