/*
 * Keeps an observable list of items built from the files under a directory that match a pattern,
 * and keeps that list in step with files being created and deleted there. The constructor stores
 * the directory, pattern and notify flags and loads the list once. Derived classes turn files into
 * items through LoadFile, NewFile and RemoveFile. Watch starts a FileSystemWatcher whose Created
 * and Deleted handlers push list changes through the WPF application dispatcher, and UnWatch
 * detaches the watcher that Watch created, so Watch must run first.
 */
namespace LS20.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using JetBrains.Annotations;

    public abstract class FolderWatchViewModel<T> : INotifyPropertyChanged
    {
        protected readonly string DirPath;
        /// <summary>
        /// Used both as the GetFiles search pattern and as the watcher Filter, so the initial load
        /// and later watching match the same files.
        /// </summary>
        private readonly string ext;
        /// <summary>
        /// Defaults to file and directory name changes, which are what produce the Created and
        /// Deleted events handled below.
        /// </summary>
        private readonly NotifyFilters notifyFilter;
        [NotNull]
        private ObservableCollection<T> items;
        [CanBeNull]
        private T selectedItem;
        [CanBeNull]
        private FileSystemWatcher fileWatcher;
        [CanBeNull]
        private T newItem;

        protected FolderWatchViewModel([NotNull] string dirPath, [NotNull] string ext, NotifyFilters notifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName)
        {
            DirPath = dirPath;
            this.ext = ext;
            this.notifyFilter = notifyFilter;
            // Base constructors run before the derived constructor body, so LoadFile overrides
            // called from here see only derived fields set by field initialisers.
            LoadAllFiles();
        }

        /// <summary>
        /// Derived from SelectedItem, which is why the SelectedItem setter also raises a change for
        /// CanDelete.
        /// </summary>
        public bool CanDelete => SelectedItem != null;

        /// <summary>
        ///     Gets and sets a list of <see cref="T" />.
        /// </summary>
        [NotNull]
        public ObservableCollection<T> Items
        {
            // ReSharper disable once UnusedMember.Global
            get { return items; }

            // ReSharper disable once UnusedMember.Global
            set
            {
                // Compares by reference, so assigning the same collection instance raises nothing.
                if (Equals(items, value))
                {
                    return;
                }

                items = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Items)));
            }
        }

        /// <summary>
        ///     Gets and sets the selected item.
        /// </summary>
        [CanBeNull]
        public T SelectedItem
        {
            get { return selectedItem; }

            // ReSharper disable once UnusedMember.Global
            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }

                selectedItem = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanDelete)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedItem)));
            }
        }

        [CanBeNull]
        protected FileSystemWatcher FileWatcher
        {
            get { return fileWatcher; }
            private set
            {
                if (Equals(fileWatcher, value))
                {
                    return;
                }

                fileWatcher = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FileWatcher)));
            }
        }

        [CanBeNull]
        protected T NewItem
        {
            get { return newItem; }
            private set
            {
                if (Equals(newItem, value))
                {
                    return;
                }

                newItem = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(NewItem)));
            }
        }

        /// <summary>
        /// Any exception thrown here makes LoadAllFiles skip that file instead of failing the whole
        /// load.
        /// </summary>
        protected abstract T LoadFile([NotNull] FileInfo fileInfo);

        [NotNull]
        protected abstract T NewFile([NotNull] FileInfo fileInfo, WatcherChangeTypes changeType);

        /// <summary>
        /// Receives FileSystemEventArgs.Name, which is the path relative to the watched directory,
        /// and is called on the dispatcher thread.
        /// </summary>
        protected abstract void RemoveFile([NotNull] string fileName);

        protected void LoadAllFiles()
        {
            DirectoryInfo dir = new DirectoryInfo(DirPath);
            // Creating a missing directory first keeps GetFiles from throwing and leaves a valid
            // path for Watch.
            if (!dir.Exists)
            {
                dir.Create();
            }

            // Recursive search mirrors IncludeSubdirectories on the watcher.
            FileInfo[] fileInfos = dir.GetFiles(ext, SearchOption.AllDirectories);

            // Replaces the whole collection, dropping any earlier items, and raises the Items
            // change so bindings switch to the new instance.
            Items = new ObservableCollection<T>();
            foreach (var file in fileInfos)
            {
                try
                {
                    T result = LoadFile(file);
                    Items.Add(result);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Handlers are detached before raising is disabled, so no further Created or Deleted
        /// callbacks reach this object.
        /// </summary>
        protected void UnWatch()
        {
            FileWatcher.Created -= FileWatcherOnCreated;
            FileWatcher.Deleted -= FileWatcherOnDeleted;
            FileWatcher.EnableRaisingEvents = false;
            FileWatcher = null;
        }

        protected void Watch()
        {
            FileWatcher = new FileSystemWatcher
            {
                Path = DirPath,
                NotifyFilter = notifyFilter,
                Filter = ext,
                IncludeSubdirectories = true
            };

            FileWatcher.Created += FileWatcherOnCreated;
            FileWatcher.Deleted += FileWatcherOnDeleted;
            FileWatcher.EnableRaisingEvents = true;
        }

        private void FileWatcherOnCreated(object sender, FileSystemEventArgs fileSystemEventArgs)
        {
            // NewFile and the NewItem setter run on the watcher's callback thread, before anything
            // is marshalled to the dispatcher.
            NewItem = NewFile(new FileInfo(fileSystemEventArgs.FullPath), WatcherChangeTypes.Created);
            // Without an application dispatcher the created item is built but never added.
            if (Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.Invoke(
                    () =>
                    {
                        // Contains uses the item type's equality, so a file already represented is
                        // not added twice; an added item becomes the selection.
                        if (!Items.Contains(NewItem))
                        {
                            Items.Add(NewItem);
                            SelectedItem = Items.Last();
                        }
                    });
            }
        }

        private void FileWatcherOnDeleted(object sender, FileSystemEventArgs fileSystemEventArgs)
        {
            if (Application.Current.Dispatcher != null)
            {
                // Invoke is synchronous, so removal finishes before the selection reset below runs
                // on the watcher thread.
                Application.Current.Dispatcher.Invoke(
                    () =>
                    {
                        RemoveFile(fileSystemEventArgs.Name);
                    });
            }

            if (Items.Count > 0)
            {
                SelectedItem = Items[0];
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
