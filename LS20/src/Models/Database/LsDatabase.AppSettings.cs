using System.Linq;

namespace LS20.Models.Database
{
    public partial class LsDatabase
    {
        /// <summary>
        /// The one settings row, tracked by this context, or null while there is none. Setting it
        /// adds the row; it is written on the next SaveChanges.
        /// </summary>
        public AppSettings AppSettings
        {
            get => Settings.FirstOrDefault();
            set => Settings.Add(value);
        }
    }
}
