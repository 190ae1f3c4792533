using System;
using System.Data.Linq;
using System.Linq;

namespace DataLayer
{
    /// <summary>
    /// A data context for the books data.
    /// </summary>
    public class DataContext : BooksDataContext
    {
        /// <summary>
        /// Creates a <see cref="DataContext"/> with the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DataContext(string connectionString) : base(connectionString)
        {
            
        }

        /// <summary>
        /// Saves any changes made to the <see cref="DataContext"/>
        /// </summary>
        public void Update()
        {
            SubmitChanges();
        }

        /// <summary>
        /// Gets all <see cref="Folder"/>s.
        /// </summary>
        /// <returns>An <see cref="IQueryable{Folder}"/> of all <see cref="Folder"/>s.</returns>
        public IQueryable<Folder> GetAllFolders()
        {
            var folders = from folder in Folders
                          orderby folder.Name
                          select folder;
            return folders;
        }

        /// <summary>
        /// Gets a <see cref="Folder"/> with the specified <paramref name="id"/>.
        /// </summary>
        /// <param name="id">The id of the <see cref="Folder"/>.</param>
        /// <returns>A <see cref="Folder"/> with the specified <paramref name="id"/>.</returns>
        public Folder GetFolder(int id)
        {
            var folder = (from x in Folders
                           where x.FolderId == id
                           select x).SingleOrDefault();
            return folder;
        }

        /// <summary>
        /// Adds a <see cref="Folder"/> to the database.
        /// </summary>
        /// <param name="name">The name of the <see cref="Folder"/>.</param>
        /// <param name="parentId">The id of the parent <see cref="Folder"/>.</param>
        /// <returns>The id of the added <see cref="Folder"/></returns>
        public int AddFolder(string name, int? parentId)
        {
            var folderToAdd = new Folder()
            {
                Name = name,
                ParentId = parentId
            };
            return AddNewFolder(folderToAdd);
        }

        /// <summary>
        /// Adds a <see cref="Folder"/> to the database.
        /// </summary>
        /// <param name="folderToAdd">The <see cref="Folder"/> to add.</param>
        /// <returns>The id of the added <see cref="Folder"/></returns>
        public int AddNewFolder(Folder folderToAdd)
        {
            if (folderToAdd.ParentId != null)
            {
                Folder parentFolder = GetFolder((int) folderToAdd.ParentId);
                if (parentFolder == null)
                    throw new ArgumentOutOfRangeException("parentId", folderToAdd.ParentId, "Not a valid parent");
            }

            Folders.InsertOnSubmit(folderToAdd);
            Update();
            return folderToAdd.FolderId;
        }

        /// <summary>
        /// Updates a <see cref="Folder"/> in the database.
        /// </summary>
        /// <param name="id">The id of the <see cref="Folder"/> to update.</param>
        /// <param name="name">The new name of the <see cref="Folder"/>.</param>
        /// <returns>The id of the <see cref="Folder"/> in the database.</returns>
        public int UpdateFolder(
            int id,
            string name)
        {
            var existingFolder = GetFolder(id);
            if (existingFolder == null)
            {
                throw new IndexOutOfRangeException("Could not update folder. Folder with id " + id + " is not valid");
            }
            existingFolder.Name = name;
            Update();
            return existingFolder.FolderId;
        }

        /// <summary>
        /// Deletes a <see cref="Folder"/> from the database.
        /// </summary>
        /// <param name="id">The id of the <see cref="Folder"/> to delete.</param>
        /// <returns>True</returns>
        /// <exception cref="IndexOutOfRangeException" />
        public bool DeleteFolder(int id)
        {
            var folderToDelete = GetFolder(id);
            if (folderToDelete == null)
            {
                throw new IndexOutOfRangeException("Could not delete Folder. Folder with id " + id + " is not valid");
            }

            Folders.DeleteOnSubmit(folderToDelete);
            Update();
            return true;
        }

        /// <summary>
        /// Gets all <see cref="Book"/>s.
        /// </summary>
        /// <returns>An <see cref="IQueryable{Book}"/> of all <see cref="Book"/>s.</returns>
        public IQueryable<Book> GetAllBooks()
        {
            var books = from book in Books
                          orderby book.Title
                          select book;
            return books;
        }

        /// <summary>
        /// Gets a <see cref="Book"/> with the specified <paramref name="id"/>.
        /// </summary>
        /// <param name="id">The id of the <see cref="Book"/>.</param>
        /// <returns>A <see cref="Book"/> with the specified <paramref name="id"/>.</returns>
        public Book GetBook(int id)
        {
            var book = (from x in Books
                           where x.BookId == id
                           select x).SingleOrDefault();
            return book;
        }

        /// <summary>
        /// Adds a <see cref="Book"/> to the database.
        /// </summary>
        /// <param name="title">The title of the <see cref="Book"/>.</param>
        /// <param name="folderId">The id of the parent <see cref="Folder"/>.</param>
        /// <param name="publisher">The publisher of the book.</param>
        /// <param name="yearPublished">The year the book was published.</param>
        /// <param name="extension">The extension of the file.</param>
        /// <param name="data">The data of the book file.</param>
        /// <param name="otherInformation">Other information about the book.</param>
        /// <returns>The id of the added <see cref="Book"/></returns>
        public int AddBook(
            string title,
            int folderId,
            string publisher,
            int? yearPublished,
            string extension,
            Binary data,
            Binary otherInformation)
        {
            var bookToAdd = new Book()
            {
                Title = title,
                FolderId = folderId,
                Publisher = publisher,
                YearPublished = yearPublished,
                Extension = extension,
                Data = data,
                OtherInformation = otherInformation
            };
            return AddNewBook(bookToAdd);
        }

        /// <summary>
        /// Adds a <see cref="Book"/> to the database.
        /// </summary>
        /// <param name="bookToAdd">The <see cref="Book"/> to add.</param>
        /// <returns>The id of the added <see cref="Book"/></returns>
        public int AddNewBook(Book bookToAdd)
        {
            bookToAdd.IsRead = false;
            Folder parentFolder = GetFolder(bookToAdd.FolderId);
            if (parentFolder == null)
                throw new ArgumentOutOfRangeException("Folder Id", bookToAdd.FolderId, "Not a valid folder");

            Books.InsertOnSubmit(bookToAdd);
            Update();
            return bookToAdd.BookId;
        }

        /// <summary>
        /// Updates a <see cref="Book"/> in the database.
        /// </summary>
        /// <param name="id">The id of the <see cref="Book"/> to update.</param>
        /// <param name="folderId">The id of the new <see cref="Folder"/> of the book.</param>
        /// <returns>The id of the <see cref="Book"/> in the database.</returns>
        public int ChangeFolder(int id, int folderId)
        {
            var existingBook = GetBook(id);
            if (existingBook == null)
            {
                throw new IndexOutOfRangeException("Could not update folder of book. Book with id " + id + " is not valid");
            }
            if (GetFolder(folderId) == null)
                throw new ArgumentOutOfRangeException("Folder Id", folderId, "Not a valid folder");
            existingBook.FolderId = folderId;
            Update();
            return existingBook.FolderId;
        }

        /// <summary>
        /// Updates a <see cref="Book"/> in the database. This is used to update the basic information of a book through the UI.
        /// </summary>
        /// <param name="id">The id of the <see cref="Book"/> to update.</param>
        /// <param name="title">The new title of the <see cref="Book"/>.</param>
        /// <param name="folderId">The id of the new <see cref="Folder"/> of the book.</param>
        /// <param name="publisher">The new publisher of the book.</param>
        /// <param name="yearPublished">The new year the book was published.</param>
        /// <param name="otherInformation">The new other information about the book.</param>
        /// <returns>The id of the <see cref="Book"/> in the database.</returns>
        public int UpdateBook(int id, string title, int folderId, string publisher, int? yearPublished, Binary otherInformation)
        {
            var existingBook = GetBook(id);
            if (existingBook != null)
            {
                Folder parentFolder = GetFolder(folderId);
                if (parentFolder == null)
                    throw new ArgumentOutOfRangeException("Folder Id", folderId, "Not a valid folder");
                existingBook.Title = title;
                existingBook.FolderId = folderId;
                existingBook.Publisher = publisher;
                existingBook.YearPublished = yearPublished;
                existingBook.OtherInformation = otherInformation;
                Update();
                return existingBook.BookId;
            }
            throw new IndexOutOfRangeException("Could not update book. Book with id " + id + " is not valid");
        }

        /// <summary>
        /// Updates a <see cref="Book"/> in the database. .
        /// </summary>
        /// <param name="bookToUpdate">The book with  updated information of the information to update.</param>
        /// <returns>The id of the <see cref="Book"/> in the database.</returns>
        public int UpdateABook(Book bookToUpdate)
        {
            var existingBook = GetBook(bookToUpdate.BookId);
            if (existingBook != null)
            {
                Folder parentFolder = GetFolder(bookToUpdate.FolderId);
                if (parentFolder == null)
                    throw new ArgumentOutOfRangeException("Folder Id", bookToUpdate.FolderId, "Not a valid folder");
                existingBook.Title = bookToUpdate.Title;
                existingBook.FolderId = bookToUpdate.FolderId;
                existingBook.Publisher = bookToUpdate.Publisher;
                existingBook.YearPublished = bookToUpdate.YearPublished;
                existingBook.OtherInformation = bookToUpdate.OtherInformation;
                existingBook.BookAuthors = bookToUpdate.BookAuthors;
                existingBook.BookTags = bookToUpdate.BookTags;
                existingBook.Data = bookToUpdate.Data;
                existingBook.IsRead = bookToUpdate.IsRead;
                existingBook.Extension = bookToUpdate.Extension;

                
                Update();
                return existingBook.BookId;
            }
            throw new IndexOutOfRangeException("Could not update book. Book with id " + bookToUpdate.BookId + " is not valid");
        }
        /// <summary>
        /// Updates the bookmark for a <see cref="Book"/> in the database.
        /// </summary>
        /// <param name="id">The id of the <see cref="Book"/> to update.</param>
        /// <param name="bookmark">The bookmark of the book.</param>
        /// <returns>The id of the <see cref="Book"/> in the database.</returns>
        public int UpdateBookmark(int id, string bookmark)
        {
            var existingBook = GetBook(id);
            if (existingBook == null)
                throw new IndexOutOfRangeException("Could not update bookmark. Book with id " + id + " is not valid");
            existingBook.Bookmark = bookmark;
            Update();
            return existingBook.BookId;
        }

        /// <summary>
        /// Deletes a <see cref="Book"/> from the database.
        /// </summary>
        /// <param name="id">The id of the <see cref="Book"/> to delete.</param>
        /// <returns>True</returns>
        /// <exception cref="IndexOutOfRangeException" />
        public bool DeleteBook(int id)
        {
            var bookToDelete = GetBook(id);
            if (bookToDelete == null)
            {
                throw new IndexOutOfRangeException("Could not delete Book. Book with id " + id + " is not valid");
            }

            Books.DeleteOnSubmit(bookToDelete);
            Update();
            return true;
        }

        /// <summary>
        /// Gets all <see cref="BookTag"/>s for a specific book.
        /// </summary>
        /// <returns>An <see cref="IQueryable{BookTag}"/> of all <see cref="BookTag"/>s for a specific book.</returns>
        public IQueryable<BookTag> GetAllBookTagsForBook(int bookId)
        {
            var booktags = from bookTag in BookTags
                          where bookTag.BookId == bookId
                          orderby bookTag.Tag
                          select bookTag;
            return booktags;
        }

        /// <summary>
        /// Gets a <see cref="BookTag"/> with the specified <paramref name="bookId"/> and <paramref name="tag"/>.
        /// </summary>
        /// <param name="bookId">The id of the <see cref="BookTag"/>.</param>
        /// <param name="tag">The tag of the <see cref="BookTag"/>.</param>
        /// <returns>A <see cref="BookTag"/> with the specified <paramref name="bookId"/> and <paramref name="tag"/>.</returns>
        public BookTag GetBookTag(int bookId, string tag)
        {
            var bookTag = (from x in BookTags
                           where x.BookId == bookId && x.Tag == tag
                           select x).SingleOrDefault();
            return bookTag;
        }

        /// <summary>
        /// Adds a <see cref="BookTag"/> to the database.
        /// </summary>
        /// <param name="bookId">The id of the parent <see cref="Book"/>.</param>
        /// <param name="tag">The tag of the book.</param>
        /// <returns>The id of the added <see cref="BookTag"/></returns>
        public int AddBookTag(int bookId, string tag)
        {
            var tagExists = GetBookTag(bookId, tag);
            if (tagExists != null)
                throw new DuplicateKeyException(tagExists, "The tag " + tagExists.Tag 
                    + " of book " + GetBook(bookId).Title + " already exists");
            var bookTagToAdd = new BookTag()
            {
                Tag = tag,
                BookId = bookId
            };
            return AddNewBookTag(bookTagToAdd);
        }

        /// <summary>
        /// Adds a <see cref="BookTag"/> to the database.
        /// </summary>
        /// <param name="booktagToAdd">The <see cref="BookTag"/> to add.</param>
        /// <returns>The id of the added <see cref="BookTag"/></returns>
        public int AddNewBookTag(BookTag booktagToAdd)
        {
            BookTags.InsertOnSubmit(booktagToAdd);
            Update();
            return booktagToAdd.BookId;
        }

        /// <summary>
        /// Deletes a <see cref="BookTag"/> from the database.
        /// </summary>
        /// <param name="bookId">The id of the <see cref="BookTag"/> to delete.</param>
        /// <param name="tag">The stringname of the <see cref="BookTag"/> to delete.</param>
        /// <returns>True</returns>
        /// <exception cref="IndexOutOfRangeException" />
        public bool DeleteBookTag(int bookId, string tag)
        {
            var bookTagToDelete = GetBookTag(bookId, tag);
            if (bookTagToDelete == null)
            {
                throw new IndexOutOfRangeException("Could not delete Book Tag. Book Tag with id " +
                    bookId + " and name " + tag + " is not valid");
            }

            BookTags.DeleteOnSubmit(bookTagToDelete);
            Update();
            return true;
        }

        /// <summary>
        /// Gets all <see cref="BookAuthor"/>s for a specific book.
        /// </summary>
        /// <returns>An <see cref="IQueryable{BookAuthor}"/> of all <see cref="BookAuthor"/>s for a specific book.</returns>
        public IQueryable<BookAuthor> GetAllBookAuthorsForBook(int bookId)
        {
            var bookAuthors = from bookAuthor in BookAuthors
                           where bookAuthor.BookId == bookId
                           orderby bookAuthor.Author
                           select bookAuthor;
            return bookAuthors;
        }

        /// <summary>
        /// Gets a <see cref="BookAuthor"/> with the specified <paramref name="bookId"/> and <paramref name="author"/>.
        /// </summary>
        /// <param name="bookId">The id of the <see cref="BookAuthor"/>.</param>
        /// <param name="author">The author of the <see cref="BookAuthor"/>.</param>
        /// <returns>A <see cref="BookAuthor"/> with the specified <paramref name="bookId"/> and <paramref name="author"/>.</returns>
        public BookAuthor GetBookAuthor(int bookId, string author)
        {
            var bookAuthor = (from x in BookAuthors
                           where x.BookId == bookId && x.Author == author
                           select x).SingleOrDefault();
            return bookAuthor;
        }

        /// <summary>
        /// Adds a <see cref="BookAuthor"/> to the database.
        /// </summary>
        /// <param name="bookId">The id of the parent <see cref="Book"/>.</param>
        /// <param name="author">The author of the book.</param>
        /// <returns>The id of the added <see cref="BookAuthor"/></returns>
        public int AddBookAuthor(int bookId, string author)
        {
            var authorExists = GetBookAuthor(bookId, author);
            if (authorExists != null)
                throw new DuplicateKeyException(authorExists, "The author " + authorExists.Author
                    + " of book " + GetBook(bookId).Title + " already exists");
            var bookAuthorToAdd = new BookAuthor()
            {
                Author = author,
                BookId = bookId
            };
            return AddNewBookAuthor(bookAuthorToAdd);
        }

        /// <summary>
        /// Adds a <see cref="BookAuthor"/> to the database.
        /// </summary>
        /// <param name="bookauthorToAdd">The <see cref="BookAuthor"/> to add.</param>
        /// <returns>The id of the added <see cref="BookAuthor"/></returns>
        public int AddNewBookAuthor(BookAuthor bookauthorToAdd)
        {
            BookAuthors.InsertOnSubmit(bookauthorToAdd);
            Update();
            return bookauthorToAdd.BookId;
        }

        /// <summary>
        /// Deletes a <see cref="BookAuthor"/> from the database.
        /// </summary>
        /// <param name="bookId">The id of the <see cref="BookAuthor"/> to delete.</param>
        /// <param name="author">The author name of the <see cref="BookAuthor"/> to delete.</param>
        /// <returns>True</returns>
        /// <exception cref="IndexOutOfRangeException" />
        public bool DeleteBookAuthor(int bookId, string author)
        {
            var bookAuthorToDelete = GetBookAuthor(bookId, author);
            if (bookAuthorToDelete == null)
            {
                throw new IndexOutOfRangeException("Could not delete Book Author. Book Author with id " +
                    bookId + " and name " + author + " is not valid");
            }

            BookAuthors.DeleteOnSubmit(bookAuthorToDelete);
            Update();
            return true;
        }
    }
}
