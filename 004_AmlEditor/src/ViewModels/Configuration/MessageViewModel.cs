/*
 * Builds the start-page notification text and count from the loaded start-page data, and reminds
 * the user about a newer editor version at most once per 30-minute window. The constructor creates
 * the start-page model, subscribes to its load event and then asks it to read data, so the load
 * handler fills UpdateModel, Information and NewsCount. RefreshUpdate re-evaluates HasUpdate, may
 * show a Yes/No box and reports the answer through UpdateReminded. It also removes the update line
 * and its count from the news once an update no longer applies.
 */
using Aml.Editor.MVVMBase;
using Aml.Editor.Properties;
using Aml.Editor.Updater.ViewModel;
using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace Aml.Editor.ViewModels.Configuration
{
	public class MessageViewModel : ViewModelBase
	{
		private int _newsCount;
		private string _information = "";
		/// <summary>
		/// Starting at construction time means no reminder can appear during the first 30 minutes
		/// after the view model is created.
		/// </summary>
		private DateTime _dialogShown = DateTime.Now;
		private TimeSpan _dialogShownTimeSpan = TimeSpan.FromMinutes(30);
		private bool _dialogIsVisible;

		public MessageViewModel()
		{
			StartData = new StartPageViewModel();
			// Subscribing before ReadData ensures the handler is attached even if ReadData raises
			// the event before returning.
			StartData.ModelDataLoaded += StartPageViewModel_ModelDataLoaded;
			StartData.ReadData();
		}
		private const string _newVersionString = "A new AutomationML Editor version is available.";

		private bool ShowNow
		{
			get
			{
				// For example, if the dialog was last shown at time t, this stays false until t
				// plus 30 minutes has passed.
				return (DateTime.Now > _dialogShown + _dialogShownTimeSpan);
			}
		}

		internal void RefreshUpdate()
		{
			RaisePropertyChanged(nameof(HasUpdate));
			// _dialogIsVisible blocks a second box if RefreshUpdate is reached again while the
			// modal box is still open.
			if (HasUpdate && !_dialogIsVisible && ShowNow)
			{
				// The timestamp is set before the box opens, so the 30-minute window counts from
				// when it was shown, not from when it was answered.
				_dialogShown = DateTime.Now;
				_dialogIsVisible = true;
				var result = MessageBox.Show($"AutomationML Editor version {UpdateModel.NewVersion} is now available. You have version {UpdateModel.OldVersion} installed. Do you want to update now?", "AutomationMLEditor", MessageBoxButton.YesNo, MessageBoxImage.Information);
				_dialogIsVisible = false;
				UpdateReminded?.Invoke(this, (result == MessageBoxResult.Yes));
			}
			// This undoes the one news item the load handler added for an update. Removing the
			// text makes the Contains check fail next time, so NewsCount is decremented only once.
			if (Information != null && !HasUpdate && Information.Contains(_newVersionString))
			{
				Information = Information.Replace(_newVersionString, "");
				NewsCount--;
			}
			RaisePropertyChanged(nameof(HasNews));
			RaisePropertyChanged(nameof(Information));
		}

		internal event EventHandler<bool> UpdateReminded;

		public string Information
		{
			get { return _information; }
			set { Set(ref _information, value); }
		}

		public int NewsCount
		{
			get { return _newsCount; }
			set
			{
				Set(ref _newsCount , value);
				RaisePropertyChanged("HasNews");
			}
		}

		public bool HasUpdate
		{
			get
			{
				// UpdateModel stays null until the load handler runs with About data, so before
				// that the result is false.
				return StartPageViewModel.IsUpdateAvailable && UpdateModel?.CheckUpdate() == true;
			}
		}
		
		public bool HasNews
		{
			get
			{
				return NewsCount > 0;
			}
		}

		public UpdateViewModel UpdateModel { get; private set; }

		internal StartPageViewModel StartData { get; set; }
		
		/// <summary>
		/// Creates UpdateModel even when offline, but offline it leaves Information empty and
		/// NewsCount at zero. With an update, 2 recent news items and 3 recent catalog models,
		/// NewsCount becomes 1 + 3 + 2 = 6.
		/// </summary>
		private void StartPageViewModel_ModelDataLoaded(object sender, EventArgs e)
		{
			StringBuilder infoBuilder = new StringBuilder();

            if (StartData.About == null)
            {
                return;
            }
            UpdateModel = new UpdateViewModel();
			UpdateModel.NewVersion = StartPageViewModel.UpdatedVersion;
			UpdateModel.DownloadLink = StartData.About?.AutomationMLEditorDownloadLink;
            UpdateModel.Refresh = ()=>RaisePropertyChanged(nameof(HasUpdate));

            if (MainViewModel.IsOffline)
				return;
			int update_news = 0;
			if (HasUpdate)
			{
				update_news = 1;
				infoBuilder.AppendLine(_newVersionString);
			}

			// Only items published after the stored remind date count as new.
			int listNews = (from n in StartData?.About.NewsItems
							where n.PublishDate > Settings.Default.RemindUpdateDate
						   select n).Count();
			if (listNews > 0)
				infoBuilder.AppendLine($"{listNews} new notifications about AutomationML.");

			int catalogNews = (from n in StartData.Catalog.Models
							   where n.PublishDate > Settings.Default.RemindUpdateDate
							   select n).Count();
			if (catalogNews > 0)
				infoBuilder.AppendLine($"{catalogNews} new modelling opportunities added.");

			Information = infoBuilder.ToString();
			NewsCount = update_news + catalogNews + listNews;
		}
	}
}
