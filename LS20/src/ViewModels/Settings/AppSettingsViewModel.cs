/*
 * Applies the stored colour theme to the main window on construction, and saves each changed theme
 * to the database before restyling the window.
 */
using LS20.Models.Database ;
using Lorledor.Ui.LorledorWindow ;

namespace LS20.ViewModels.Settings
{
	public class AppSettingsViewModel
	{
		private readonly LsDatabase   database ;
		private readonly LorledorWindow    mainWindow ;
		private string                theme ;

		public AppSettingsViewModel ( LsDatabase database , LorledorWindow mainWindow )
		{
			// Setting the field rather than Theme skips the save, so startup only applies the
			// stored value.
			this.theme         = database.AppSettings.ThemeColor ;
			this.database      = database ;
			this.mainWindow    = mainWindow ;
			this.ChangeTheme ( this.Theme ) ;
			// Each Value must match a string that ChangeTheme handles.
			this.Themes        = new object [] { new { Name = "Dark" , Value = "Dark" } , new { Name = "Light" , Value = "Light" } } ;
		}

		public string Theme
		{
			get { return this.theme ; }
			set
			{
				// Assigning the current theme again neither saves nor restyles.
				if ( this.theme != value ) //Un changement
				{
					this.database.AppSettings.ThemeColor = value ;
					this.database.SaveChanges ( ) ;
					this.theme = value ;
					this.ChangeTheme ( value ) ;
				}
			}
		}

		public object [ ] Themes { get ; set ; }

		private void ChangeTheme ( string newTheme )
		{
			// Any other string leaves the window's theme unchanged.
			switch (  newTheme  )
			{
				case "Light":
					this.mainWindow.SetTheme ( LorledorWindow.Theme.Light ) ;
					break ;
				case "Dark":
					this.mainWindow.SetTheme ( LorledorWindow.Theme.Dark ) ;
					break ;
			}
		}
	}
}
