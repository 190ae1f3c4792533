/*
 * Builds folder trees through FolderLogic in the "Books" database and checks paths, listings,
 * parent and child queries, renames and deletes. Root names carry a per-instance GUID suffix so
 * listings can be filtered to this test's folders. Unknown ids give null on reads but
 * IndexOutOfRangeException on update or delete.
 */
using System;
using System.Configuration;
using System.Linq;
using DataLayer;
using LogicLayer;
using Xunit;

namespace Tests
{
    public class FolderLogicTests
    {
        static readonly string Connection = ConfigurationManager.ConnectionStrings["Books"].ConnectionString;
        readonly FolderLogic folders = new FolderLogic(Connection);
        readonly string unique = Guid.NewGuid().ToString("N");

        [Fact]
        public void BuildsATreeAndGivesItsPathAndStack()
        {
            int root = folders.AddFolder(new Folder { Name = "Root" + unique });
            int child = folders.AddFolder("Child", root);
            int grandChild = folders.AddFolder("Grandchild", child);
            // The path joins folder names from the root down, separated by "/".
            Assert.Equal("Root" + unique + "/Child/Grandchild", folders.GetFullFolderPath(grandChild));
            // GetFullFolder lists the chain root first, ending at the folder asked for.
            Assert.Equal(new[] { root, child, grandChild }, folders.GetFullFolder(grandChild).Select(f => f.FolderId));
            Assert.Equal("Root" + unique, new FolderLogic(Connection).GetFolder(root).Name);
        }

        [Fact]
        public void RefusesABadParent()
        {
            // Both AddFolder overloads must reject parent -1.
            Assert.Throws<ArgumentOutOfRangeException>(() => folders.AddFolder("Orphan", -1));
            Assert.Throws<ArgumentOutOfRangeException>(() => folders.AddFolder(new Folder { Name = "Orphan", ParentId = -1 }));
        }

        [Fact]
        public void ListsFoldersByNameRootsAndChildren()
        {
            int b = folders.AddFolder(new Folder { Name = "b" + unique });
            int a = folders.AddFolder(new Folder { Name = "a" + unique });
            int child = folders.AddFolder("c" + unique, a);
            // GetAllFolders includes children and is sorted by name: a, b, then c. GetRootFolders
            // leaves the child out.
            Assert.Equal(new[] { a, b, child }, folders.GetAllFolders().Where(f => f.Name.EndsWith(unique)).Select(f => f.FolderId));
            Assert.Equal(new[] { a, b }, folders.GetRootFolders().Where(f => f.Name.EndsWith(unique)).Select(f => f.FolderId));
            Assert.Equal(new[] { child }, folders.GetChildren(folders.GetFolder(a)).Select(f => f.FolderId));
            Assert.Empty(folders.GetChildren(folders.GetFolder(b)));
            // A folder's Folders are loaded when first read, so a new logic sees the new child.
            var reader = new FolderLogic(Connection);
            Assert.True(reader.IsChild(a, child));
            Assert.False(reader.IsChild(b, child));
            // An unknown id gives null, not an exception.
            Assert.Null(folders.GetFolder(-1));
        }

        [Fact]
        public void RenamesAndDeletesAndRefusesABadId()
        {
            int id = folders.AddFolder(new Folder { Name = "Old" + unique });
            Assert.Equal(id, folders.UpdateFolder(id, "New" + unique));
            Assert.Equal("New" + unique, new FolderLogic(Connection).GetFolder(id).Name);
            Assert.True(folders.DeleteFolder(id));
            Assert.Null(new FolderLogic(Connection).GetFolder(id));
            // After a delete, both rename and a second delete must throw.
            Assert.Throws<IndexOutOfRangeException>(() => folders.UpdateFolder(id, "x"));
            Assert.Throws<IndexOutOfRangeException>(() => folders.DeleteFolder(id));
        }
    }
}
