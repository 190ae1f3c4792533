/*
 * Runs BookLogic and FolderLogic against the database named by the "Books" connection string and
 * checks what was really saved. xUnit builds a new instance of this class for each test, so each
 * test gets its own GUID suffix and its own pair of folders, one inside the other. Titles end in
 * that suffix, so filtering on it isolates this test's rows from anything else in the shared
 * tables. Values are read back through a new BookLogic rather than the one that changed them. Bad
 * folders must throw ArgumentOutOfRangeException, bad book ids IndexOutOfRangeException, and a
 * repeated tag or author DuplicateKeyException.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Linq;
using DataLayer;
using LogicLayer;
using Xunit;

namespace Tests
{
    public class BookLogicTests
    {
        /// <summary>
        /// ConnectionStrings returns null for a missing "Books" entry, so a missing entry fails
        /// here with a NullReferenceException when the class is first used.
        /// </summary>
        static readonly string Connection = ConfigurationManager.ConnectionStrings["Books"].ConnectionString;
        readonly BookLogic books = new BookLogic(Connection);
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, which is appended to names so
        /// EndsWith(unique) finds only this test's rows.
        /// </summary>
        readonly string unique = Guid.NewGuid().ToString("N");
        readonly int folder;
        readonly int otherFolder;

        /// <summary>
        /// The first folder is created from a Folder object with no parent. The second, "Other", is
        /// created by name under the first. UpdatesFieldsFolderAndBookmark moves a book between the
        /// two.
        /// </summary>
        public BookLogicTests()
        {
            var folders = new FolderLogic(Connection);
            folder = folders.AddFolder(new Folder { Name = "Books" + unique });
            otherFolder = folders.AddFolder("Other", folder);
        }

        /// <summary>
        /// Each byte is its index cast to byte, so values wrap at 256: Bytes(300) is 0..255
        /// followed by 0..43. Binary compares by content, so two calls with the same length are
        /// equal.
        /// </summary>
        static Binary Bytes(int length)
        {
            return new Binary(Enumerable.Range(0, length).Select(i => (byte)i).ToArray());
        }

        /// <summary>
        /// Reads the book through a new context, so what is seen is what was saved.
        /// </summary>
        static Book Saved(int id)
        {
            return new BookLogic(Connection).GetBook(id);
        }

        [Fact]
        public void AddsABookFromFieldsOrAnObjectAndItStartsUnread()
        {
            // Going by the assertion below, the arguments are title, folder, publisher, year,
            // extension, data and other information. The 10000-byte data checks that a large blob
            // comes back whole.
            int id = books.AddBook("Fields" + unique, folder, "Pub", 1999, ".pdf", Bytes(10000), Bytes(3));
            // IsRead is set to true here, yet the test asserts the saved book is unread, so
            // AddBook must ignore the incoming flag.
            int other = books.AddBook(new Book { Title = "Object" + unique, FolderId = folder, IsRead = true, Data = Bytes(5) });
            Book saved = Saved(id);
            // Packing the fields into object arrays lets one assertion report every differing
            // field at once.
            Assert.Equal(new object[] { "Fields" + unique, folder, "Pub", 1999, ".pdf", false }, new object[] { saved.Title, saved.FolderId, saved.Publisher, saved.YearPublished, saved.Extension, saved.IsRead });
            Assert.Equal(Bytes(10000), saved.Data);
            Assert.Equal(Bytes(3), saved.OtherInformation);
            Assert.False(Saved(other).IsRead);
        }

        [Fact]
        public void RefusesABadFolder()
        {
            // Both AddBook overloads and both UpdateBook overloads must reject folder -1. The
            // final assertion checks that a failed update left the book in its original folder.
            Assert.Throws<ArgumentOutOfRangeException>(() => books.AddBook("Lost" + unique, -1, null, null, null, null, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => books.AddBook(new Book { Title = "Lost" + unique, FolderId = -1 }));
            int id = books.AddBook("Kept" + unique, folder, null, null, null, null, null);
            Assert.Throws<ArgumentOutOfRangeException>(() => new BookLogic(Connection).UpdateBook(id, "Kept", -1, null, null, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => new BookLogic(Connection).UpdateBook(new Book { BookId = id, Title = "Kept", FolderId = -1 }));
            Assert.Equal(folder, Saved(id).FolderId);
        }

        [Fact]
        public void GetsAndListsBooksByTitle()
        {
            int b = books.AddBook("b" + unique, folder, null, null, null, null, null);
            int a = books.AddBook("a" + unique, folder, null, null, null, null, null);
            // GetAllBooks is ordered by title: "a" comes before "b" even though "b" was added
            // first.
            Assert.Equal(new[] { a, b }, books.GetAllBooks().Where(x => x.Title.EndsWith(unique)).Select(x => x.BookId));
            Assert.Equal("b" + unique, books.GetBook(b).Title);
            // A missing id gives null from GetBook rather than an exception, unlike the update and
            // delete methods.
            Assert.Null(books.GetBook(-1));
        }

        [Fact]
        public void UpdatesFieldsFolderAndBookmark()
        {
            int id = books.AddBook("Draft" + unique, folder, "Pub", 2000, ".txt", Bytes(4), null);
            // The arguments are id, title, folder, publisher, year and other information.
            // Extension is not among them, so the saved ".txt" is expected to stay.
            books.UpdateBook(id, "Final" + unique, otherFolder, "Press", 2001, Bytes(2));
            Book saved = Saved(id);
            Assert.Equal(new object[] { "Final" + unique, otherFolder, "Press", 2001, ".txt" }, new object[] { saved.Title, saved.FolderId, saved.Publisher, saved.YearPublished, saved.Extension });
            Assert.Equal(Bytes(2), saved.OtherInformation);
            // ChangeFolder returns the folder the book now belongs to.
            Assert.Equal(folder, new BookLogic(Connection).ChangeFolder(id, folder));
            Assert.Equal(folder, Saved(id).FolderId);
            // A 5000-character bookmark checks that long text is stored without being cut short.
            string bookmark = new string('p', 5000);
            new BookLogic(Connection).UpdateBookmark(id, bookmark);
            Assert.Equal(bookmark, Saved(id).Bookmark);
        }

        [Fact]
        public void UpdatesTheWholeBookWithDataTagsAndAuthors()
        {
            int id = books.AddBook("Whole" + unique, folder, null, null, ".txt", Bytes(1), null);
            books.AddBookTag(id, "kept");
            books.AddBookTag(id, "dropped");
            books.AddBookAuthor(id, "Dropped Author");

            // The same BookLogic that loads the book also saves it, after edits to the loaded
            // object's fields and to its BookTags and BookAuthors sets.
            var logic = new BookLogic(Connection);
            Book book = logic.GetBook(id);
            book.Title = "Updated" + unique;
            book.IsRead = true;
            book.Data = Bytes(300);
            // Removing "dropped" and adding "added" should leave "added" and "kept", listed in
            // alphabetical order.
            book.BookTags.Remove(book.BookTags.Single(t => t.Tag == "dropped"));
            book.BookTags.Add(new BookTag { Tag = "added" });
            // Single() relies on exactly one author having been added above.
            book.BookAuthors.Remove(book.BookAuthors.Single());
            book.BookAuthors.Add(new BookAuthor { Author = "New Author" });
            logic.UpdateBook(book);

            Book saved = Saved(id);
            Assert.Equal(new object[] { "Updated" + unique, true }, new object[] { saved.Title, saved.IsRead });
            Assert.Equal(Bytes(300), saved.Data);
            Assert.Equal(new[] { "added", "kept" }, books.GetAllBookTagsForBook(id).Select(t => t.Tag));
            Assert.Equal(new[] { "New Author" }, books.GetAllBookAuthorsForBook(id).Select(a => a.Author));
        }

        [Fact]
        public void UpdatesFromANewBookObjectWhoseSetsReplaceTheSavedOnes()
        {
            int id = books.AddBook("Detached" + unique, folder, null, null, null, null, null);
            books.AddBookTag(id, "old");
            // This Book is built fresh rather than loaded, and carries only an existing BookId.
            // Its tag and author sets must replace the saved ones, so the "old" tag disappears.
            var replacement = new Book { BookId = id, Title = "Replaced" + unique, FolderId = otherFolder, Extension = ".epub", Data = Bytes(7) };
            replacement.BookTags.Add(new BookTag { Tag = "new" });
            replacement.BookAuthors.Add(new BookAuthor { Author = "Author" });
            // UpdateBook(Book) returns the id of the book it updated.
            Assert.Equal(id, new BookLogic(Connection).UpdateBook(replacement));
            Book saved = Saved(id);
            Assert.Equal(new object[] { "Replaced" + unique, otherFolder, ".epub" }, new object[] { saved.Title, saved.FolderId, saved.Extension });
            Assert.Equal(new[] { "new" }, books.GetAllBookTagsForBook(id).Select(t => t.Tag));
            Assert.Equal(new[] { "Author" }, books.GetAllBookAuthorsForBook(id).Select(a => a.Author));
        }

        [Fact]
        public void RefusesABadBookId()
        {
            // Each method that changes or deletes a book rejects unknown id -1 with
            // IndexOutOfRangeException, not ArgumentOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => books.UpdateBook(-1, "x", folder, null, null, null));
            Assert.Throws<IndexOutOfRangeException>(() => books.UpdateBook(new Book { BookId = -1, FolderId = folder }));
            Assert.Throws<IndexOutOfRangeException>(() => books.ChangeFolder(-1, folder));
            Assert.Throws<IndexOutOfRangeException>(() => books.UpdateBookmark(-1, "x"));
            Assert.Throws<IndexOutOfRangeException>(() => books.DeleteBook(-1));
        }

        [Fact]
        public void DeletesABookWithItsTagsAndAuthors()
        {
            int id = books.AddBook("Gone" + unique, folder, null, null, null, Bytes(3), null);
            books.AddBookTag(id, "tag");
            books.AddBookAuthor(id, "Author");
            // DeleteBook returns true, and the book's tags are removed along with it.
            Assert.True(new BookLogic(Connection).DeleteBook(id));
            Assert.Null(Saved(id));
            Assert.Empty(books.GetAllBookTagsForBook(id));
        }

        [Fact]
        public void ListsGetsAddsAndDeletesTags()
        {
            int id = books.AddBook("Tagged" + unique, folder, null, null, null, null, null);
            // AddBookTag returns the book's id, not an id for the tag.
            Assert.Equal(id, books.AddBookTag(id, "zeta"));
            Assert.Equal(id, books.AddBookTag(new BookTag { BookId = id, Tag = "alpha" }));
            // Tags are listed alphabetically: "alpha" precedes "zeta" although it was added
            // second.
            Assert.Equal(new[] { "alpha", "zeta" }, books.GetAllBookTagsForBook(id).Select(t => t.Tag));
            Assert.Equal("zeta", books.GetBookTag(id, "zeta").Tag);
            Assert.Null(books.GetBookTag(id, "none"));
            // The same book and tag pair added a second time must raise LINQ to SQL's
            // DuplicateKeyException.
            Assert.Throws<DuplicateKeyException>(() => books.AddBookTag(id, "zeta"));
            Assert.True(books.DeleteBookTag(id, "zeta"));
            // A fresh BookLogic re-reads the tags, confirming that the delete was saved.
            Assert.Equal(new[] { "alpha" }, new BookLogic(Connection).GetAllBookTagsForBook(id).Select(t => t.Tag));
            // Deleting a tag that is already gone throws instead of returning false.
            Assert.Throws<IndexOutOfRangeException>(() => books.DeleteBookTag(id, "zeta"));
        }

        [Fact]
        public void ListsGetsAddsAndDeletesAuthors()
        {
            int id = books.AddBook("Authored" + unique, folder, null, null, null, null, null);
            Assert.Equal(id, books.AddBookAuthor(id, "Zed"));
            Assert.Equal(id, books.AddBookAuthor(new BookAuthor { BookId = id, Author = "Ann" }));
            // Authors follow the same rules as tags: listed alphabetically, the book id returned
            // on add, and a throw on duplicate add or repeated delete.
            Assert.Equal(new[] { "Ann", "Zed" }, books.GetAllBookAuthorsForBook(id).Select(a => a.Author));
            Assert.Equal("Zed", books.GetBookAuthor(id, "Zed").Author);
            Assert.Throws<DuplicateKeyException>(() => books.AddBookAuthor(id, "Zed"));
            Assert.True(books.DeleteBookAuthor(id, "Zed"));
            Assert.Equal(new[] { "Ann" }, new BookLogic(Connection).GetAllBookAuthorsForBook(id).Select(a => a.Author));
            Assert.Throws<IndexOutOfRangeException>(() => books.DeleteBookAuthor(id, "Zed"));
        }
    }
}
