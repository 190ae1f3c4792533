/*
 * Builds a small folder tree and two books through two logic objects that share one connection
 * string, then reads them back and prints them. Each add returns a value that later calls take as
 * a parent folder or book reference, so the calls must run in this order.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Text;
using LogicLayer;

namespace LogicLayerExample
{
    /// <summary>
    /// Builds a small library through FolderLogic and BookLogic and prints it. The connection
    /// string is the first argument, else "Books" in the app.config.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string connection = args.Length > 0 ? args[0] : ConfigurationManager.ConnectionStrings["Books"].ConnectionString;
            var folders = new FolderLogic(connection);
            var books = new BookLogic(connection);

            // The root is added from a Folder whose ParentId is left null, so it has no parent
            // folder.
            var library = folders.AddFolder(new DataLayer.Folder { Name = "Library" });
            var fiction = folders.AddFolder("Fiction", library);
            var classics = folders.AddFolder("Classics", fiction);
            folders.AddFolder("Science", library);

            // Both books share this Binary; the sentence is plain ASCII, so its UTF-8 form is 52
            // bytes.
            var data = new Binary(Encoding.UTF8.GetBytes("It was the best of times, it was the worst of times."));
            // The book's int id is kept for the tag, author and bookmark calls below.
            int book = books.AddBook("A Tale of Two Cities", classics, "Chapman & Hall", 1859, ".txt", data, null);
            books.AddBook("Bleak House", classics, "Bradbury & Evans", 1853, ".txt", data, null);
            books.AddBookTag(book, "novel");
            books.AddBookAuthor(book, "Charles Dickens");
            books.UpdateBookmark(book, "Book 2, Chapter 1");

            Console.WriteLine("Folder: " + folders.GetFullFolderPath(classics));
            foreach (var title in books.GetAllBooks())
                Console.WriteLine("Book: " + title.Title + " (" + title.YearPublished + ")");
            var tale = books.GetBook(book);
            // Data.Length is the stored byte count, 52 for the text above.
            Console.WriteLine("Bookmark: " + tale.Bookmark + ", " + tale.Data.Length + " bytes of data");
            foreach (var tag in books.GetAllBookTagsForBook(book))
                Console.WriteLine("Tag: " + tag.Tag);
            foreach (var author in books.GetAllBookAuthorsForBook(book))
                Console.WriteLine("Author: " + author.Author);
        }
    }
}
