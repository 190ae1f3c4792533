using System;
using System.Linq;
using System.Collections.Generic;
using DataLayer;

namespace LogicLayer
{
    public class FolderLogic
    {
        private DataContext m_context;

        public string ConnectionString { get; set; }

        public DataContext DataContext
        {
            get
            {
                if (this.m_context == null && !string.IsNullOrEmpty(ConnectionString))
                    m_context = new DataContext(ConnectionString);
                return m_context;
            }
        }

        public FolderLogic(string connString)
        {
            ConnectionString = connString;
        }


        /// <summary>
        /// Retrieves all folders.
        /// </summary>
        /// <returns></returns>
        public IQueryable<Folder> GetAllFolders()
        {
            return (DataContext.GetAllFolders());
        }

        /// <summary>
        /// Gets the root folders.
        /// </summary>
        /// <returns></returns>
        public IQueryable<Folder> GetRootFolders()
        {
            return from f in DataContext.GetAllFolders()
                   where f.ParentId == null
                   select f;
        }

        /// <summary>
        /// Gets a folder based on the folder ID.
        /// </summary>
        /// <param name="id">the folder ID</param>
        /// <returns>a folder</returns>
        public Folder GetFolder(int id)
        {
            return (DataContext.GetFolder(id));
        }

        /// <summary>
        /// Adds a new folder based on name and parent folder id.
        /// </summary>
        /// <param name="name">The name of the new folder.</param>
        /// <param name="parentId">The ID of the parent folder.</param>
        /// <returns>The newly set primary key.</returns>
        public int AddFolder(string name, int parentId)
        {
            return (DataContext.AddFolder(name, parentId));
        }

        /// <summary>
        /// Adds a new folder to the Folders table in the database.
        /// Does not check if folder is a valid.
        /// </summary>
        /// <param name="folderToAdd">Folder that should be added to the database.</param>
        /// <returns>The newly set primary key.</returns>
        public int AddFolder(Folder folderToAdd)
        {
            return (DataContext.AddNewFolder(folderToAdd));
        }

        /// <summary>
        /// Updates the folder's name.
        /// </summary>
        /// <param name="id">The ID of the folder</param>
        /// <param name="name">The name of the folder</param>
        /// <returns>the updated folder's ID</returns>
        public int UpdateFolder(int id, string name)
        {
            return (DataContext.UpdateFolder(id, name));
        }

        /// <summary>
        /// Deletes a folder
        /// </summary>
        /// <param name="id">the folder's id</param>
        /// <returns>True or false if the folder was successfully deleted</returns>
        public bool DeleteFolder(int id)
        {
            return (DataContext.DeleteFolder(id));
        }

        public string GetFullFolderPath(int folderId)
        {
            return GetFullFolderPath(GetFolder(folderId));
        }

        public string GetFullFolderPath(Folder folder)
        {
            Folder inspectingFolder = folder;
            string path = folder.Name;

            while (inspectingFolder.ParentId != null)
            {
                inspectingFolder = GetFolder((int)inspectingFolder.ParentId);
                path = inspectingFolder.Name + "/" + path;
            }
            return path;
        }

        public Stack<Folder> GetFullFolder(int folderId)
        {
            return GetFullFolder(GetFolder(folderId));
        }

        public Stack<Folder> GetFullFolder(Folder folder)
        {
            Folder inspectingFolder = folder;
            Stack<Folder> path = new Stack<Folder>();
            path.Push(inspectingFolder);

            while (inspectingFolder.ParentId != null)
            {
                inspectingFolder = GetFolder((int)inspectingFolder.ParentId);
                path.Push(inspectingFolder);
            }
            return path;
        }

        public bool IsChild(int parentId, int childId)
        {
            return GetFolder(parentId).Folders.Where(f => f.FolderId == childId).Count() == 1;
        }

        public IQueryable<Folder> GetChildren(Folder folder)
        {
            return (from x in GetAllFolders() where x.ParentId == folder.FolderId select x);
        }

    }
}
