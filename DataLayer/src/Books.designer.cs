namespace DataLayer
{
	using System.Data.Common;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	
	
	/// <summary>
	/// The LINQ to SQL context for the Books database.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Books")]
	public partial class BooksDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// The connection comes from the "System.Data.SqlClient" provider, or from the provider that
		/// the app.config's setting "BooksProvider" names (Mono lets no app.config replace
		/// System.Data.SqlClient).
		/// </summary>
		public BooksDataContext(string connection) : 
				base(CreateConnection(connection), mappingSource)
		{
		}
		
		private static DbConnection CreateConnection(string connection)
		{
			DbConnection dbConnection = DbProviderFactories.GetFactory(System.Configuration.ConfigurationManager.AppSettings["BooksProvider"] ?? "System.Data.SqlClient").CreateConnection();
			dbConnection.ConnectionString = connection;
			return dbConnection;
		}
		
		public System.Data.Linq.Table<Folder> Folders
		{
			get
			{
				return this.GetTable<Folder>();
			}
		}
		
		public System.Data.Linq.Table<Book> Books
		{
			get
			{
				return this.GetTable<Book>();
			}
		}
		
		public System.Data.Linq.Table<BookTag> BookTags
		{
			get
			{
				return this.GetTable<BookTag>();
			}
		}
		
		public System.Data.Linq.Table<BookAuthor> BookAuthors
		{
			get
			{
				return this.GetTable<BookAuthor>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Folders")]
	public partial class Folder
	{
		
		private int _FolderId;
		
		private string _Name;
		
		private System.Nullable<int> _ParentId;
		
		private EntitySet<Folder> _Folders;
		
		public Folder()
		{
			this._Folders = new EntitySet<Folder>();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int FolderId
		{
			get
			{
				return this._FolderId;
			}
			set
			{
				this._FolderId = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="Int")]
		public System.Nullable<int> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				this._ParentId = value;
			}
		}
		
		/// <summary>
		/// The folder's children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Folder_Folder", Storage="_Folders", ThisKey="FolderId", OtherKey="ParentId")]
		public EntitySet<Folder> Folders
		{
			get
			{
				return this._Folders;
			}
			set
			{
				this._Folders.Assign(value);
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Books")]
	public partial class Book
	{
		
		private int _BookId;
		
		private string _Title;
		
		private int _FolderId;
		
		private string _Publisher;
		
		private System.Nullable<int> _YearPublished;
		
		private string _Extension;
		
		private System.Data.Linq.Binary _Data;
		
		private System.Data.Linq.Binary _OtherInformation;
		
		private bool _IsRead;
		
		private string _Bookmark;
		
		private EntitySet<BookTag> _BookTags;
		
		private EntitySet<BookAuthor> _BookAuthors;
		
		public Book()
		{
			this._BookTags = new EntitySet<BookTag>(new System.Action<BookTag>(this.attach_BookTags), new System.Action<BookTag>(this.detach_BookTags));
			this._BookAuthors = new EntitySet<BookAuthor>(new System.Action<BookAuthor>(this.attach_BookAuthors), new System.Action<BookAuthor>(this.detach_BookAuthors));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BookId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BookId
		{
			get
			{
				return this._BookId;
			}
			set
			{
				this._BookId = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				this._Title = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderId", DbType="Int NOT NULL")]
		public int FolderId
		{
			get
			{
				return this._FolderId;
			}
			set
			{
				this._FolderId = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Publisher", DbType="NVarChar(255)")]
		public string Publisher
		{
			get
			{
				return this._Publisher;
			}
			set
			{
				this._Publisher = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YearPublished", DbType="Int")]
		public System.Nullable<int> YearPublished
		{
			get
			{
				return this._YearPublished;
			}
			set
			{
				this._YearPublished = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Extension", DbType="NVarChar(50)")]
		public string Extension
		{
			get
			{
				return this._Extension;
			}
			set
			{
				this._Extension = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				this._Data = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherInformation", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary OtherInformation
		{
			get
			{
				return this._OtherInformation;
			}
			set
			{
				this._OtherInformation = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRead", DbType="Bit NOT NULL")]
		public bool IsRead
		{
			get
			{
				return this._IsRead;
			}
			set
			{
				this._IsRead = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bookmark", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Bookmark
		{
			get
			{
				return this._Bookmark;
			}
			set
			{
				this._Bookmark = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Book_BookTag", Storage="_BookTags", ThisKey="BookId", OtherKey="BookId")]
		public EntitySet<BookTag> BookTags
		{
			get
			{
				return this._BookTags;
			}
			set
			{
				this._BookTags.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Book_BookAuthor", Storage="_BookAuthors", ThisKey="BookId", OtherKey="BookId")]
		public EntitySet<BookAuthor> BookAuthors
		{
			get
			{
				return this._BookAuthors;
			}
			set
			{
				this._BookAuthors.Assign(value);
			}
		}
		
		private void attach_BookTags(BookTag entity)
		{
			entity.Book = this;
		}
		
		private void detach_BookTags(BookTag entity)
		{
			entity.Book = null;
		}
		
		private void attach_BookAuthors(BookAuthor entity)
		{
			entity.Book = this;
		}
		
		private void detach_BookAuthors(BookAuthor entity)
		{
			entity.Book = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="BookTags")]
	public partial class BookTag
	{
		
		private int _BookId;
		
		private string _Tag;
		
		private EntityRef<Book> _Book;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BookId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int BookId
		{
			get
			{
				return this._BookId;
			}
			set
			{
				this._BookId = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tag", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Tag
		{
			get
			{
				return this._Tag;
			}
			set
			{
				this._Tag = value;
			}
		}
		
		/// <summary>
		/// A tag taken out of its book's BookTags is deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Book_BookTag", Storage="_Book", ThisKey="BookId", OtherKey="BookId", IsForeignKey=true, DeleteOnNull=true)]
		public Book Book
		{
			get
			{
				return this._Book.Entity;
			}
			set
			{
				Book previousValue = this._Book.Entity;
				if (((previousValue != value) 
							|| (this._Book.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						this._Book.Entity = null;
						previousValue.BookTags.Remove(this);
					}
					this._Book.Entity = value;
					if ((value != null))
					{
						value.BookTags.Add(this);
						this._BookId = value.BookId;
					}
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="BookAuthors")]
	public partial class BookAuthor
	{
		
		private int _BookId;
		
		private string _Author;
		
		private EntityRef<Book> _Book;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BookId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int BookId
		{
			get
			{
				return this._BookId;
			}
			set
			{
				this._BookId = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Author", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Author
		{
			get
			{
				return this._Author;
			}
			set
			{
				this._Author = value;
			}
		}
		
		/// <summary>
		/// An author taken out of its book's BookAuthors is deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Book_BookAuthor", Storage="_Book", ThisKey="BookId", OtherKey="BookId", IsForeignKey=true, DeleteOnNull=true)]
		public Book Book
		{
			get
			{
				return this._Book.Entity;
			}
			set
			{
				Book previousValue = this._Book.Entity;
				if (((previousValue != value) 
							|| (this._Book.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						this._Book.Entity = null;
						previousValue.BookAuthors.Remove(this);
					}
					this._Book.Entity = value;
					if ((value != null))
					{
						value.BookAuthors.Add(this);
						this._BookId = value.BookId;
					}
				}
			}
		}
	}
}
