using System.Linq;
using DataLayer;
using System.Data.Linq;
using DataContext = DataLayer.DataContext;

namespace LogicLayer
{
    public class BookLogic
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

        public BookLogic(string connString)
        {
            ConnectionString = connString;
        }

        /// <summary>
        /// Retrieves all the books.
        /// </summary>
        /// <returns>The books</returns>
        public IQueryable<Book> GetAllBooks()
        {
            return DataContext.GetAllBooks();
        }

        /// <summary>
        /// Gets a Book
        /// </summary>
        /// <param name="id">The Book Id</param>
        /// <returns>The Book</returns>
        public Book GetBook(int id)
        {
            return DataContext.GetBook(id);
        }

        /// <summary>
        /// Adds a new Book.
        /// </summary>
        /// <param name="title">The book's title.</param>
        /// <param name="folderId">The book's folder</param>
        /// <param name="publisher">The book's publisher.</param>
        /// <param name="yearPublished">Year Published</param>
        /// <param name="extension">The file's extension</param>
        /// <param name="data">The file itself</param>
        /// <param name="otherInformation">Whatever other infromation is to be stored</param>
        /// <returns>The newly set primary key.</returns>
        public int AddBook(string title, int folderId, string publisher, int? yearPublished, string extension, Binary data, Binary otherInformation)
        {
            return DataContext.AddBook(title, folderId, publisher, yearPublished, extension, data, otherInformation);
        }

        /// <summary>
        /// Adds a new book to the Book's Table in the database using a Book object.
        /// </summary>
        /// <param name="bookToAdd">Book that should be added to the database.</param>
        /// <returns>The newly set primary key.</returns>
        public int AddBook(Book bookToAdd)
        {
            return DataContext.AddNewBook(bookToAdd);
        }

        public int ChangeFolder(int id, int folderId)
        {
            return DataContext.ChangeFolder(id, folderId);
        }

        /// <summary>
        /// Updates a Book
        /// </summary>
        /// <param name="id">The Book</param>
        /// <param name="title">The book's title.</param>
        /// <param name="folderId">The book's folder.</param>
        /// <param name="publisher">The book's publisher.</param>
        /// <param name="yearPublished">Year Published.</param>
        /// <param name="otherInformation">The new version of the other information.</param>
        /// <returns>The updated Book's ID</returns>
        public int UpdateBook(int id, string title, int folderId, string publisher, int? yearPublished, Binary otherInformation)
        {
            return DataContext.UpdateBook(id, title, folderId, publisher, yearPublished, otherInformation);
        }

        public int UpdateBook(Book bookToUpdate)
        {
            return DataContext.UpdateABook(bookToUpdate);
        }

        public int UpdateBookmark(int id, string bookmark)
        {
            return DataContext.UpdateBookmark(id, bookmark);
        }

        /// <summary>
        /// Deletes a Book
        /// </summary>
        /// <param name="id">The Book</param>
        /// <returns>True or false if the Book was successfully deleted</returns>
        public bool DeleteBook(int id)
        {
            return (DataContext.DeleteBook(id));
        }

        //BookTag


        //Retrieves all Tags related to the Book
        public IQueryable<BookTag> GetAllBookTagsForBook(int bookId)
        {
            return DataContext.GetAllBookTagsForBook(bookId);
        }

        //gets a Book tag
        public BookTag GetBookTag(int bookId, string tag)
        {
            return DataContext.GetBookTag(bookId, tag);
        }

        //add a Tag for a Book
        public int AddBookTag(int bookId, string tag)
        {
            return DataContext.AddBookTag(bookId, tag);
        }

        //adds a Book tag from the object
        public int AddBookTag(BookTag booktagToAdd)
        {
            return DataContext.AddNewBookTag(booktagToAdd);
        }

        //Deletes a tag for a Book
        public bool DeleteBookTag(int bookId, string tag)
        {
            return (DataContext.DeleteBookTag(bookId, tag));
        }




        //BookAuthor


        //Retrieves all Authors for that Book.
        public IQueryable<BookAuthor> GetAllBookAuthorsForBook(int bookId)
        {
            return DataContext.GetAllBookAuthorsForBook(bookId);
        }

        //gets a Book Author
        public BookAuthor GetBookAuthor(int bookId, string author)
        {
            return DataContext.GetBookAuthor(bookId, author);
        }

        //add an Author for a Book
        public int AddBookAuthor(int bookId, string author)
        {
            return DataContext.AddBookAuthor(bookId, author);
        }

        //adds a Book Author create from the object
        public int AddBookAuthor(BookAuthor bookauthorToAdd)
        {
            return DataContext.AddNewBookAuthor(bookauthorToAdd);
        }

        //Deletes an author for a Book
        public bool DeleteBookAuthor(int bookId, string author)
        {
            return DataContext.DeleteBookAuthor(bookId, author);
        }

    }
}
