using System;
using System.Linq;
using System.Xml.Serialization;
using System.ServiceModel;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Exception representing errors while authenticating with the backend or while using the session
	/// </summary>
	public class SessionException : Exception
	{
		/// <summary>
		/// ctor
		/// </summary>
		public SessionException(string msg)
			: base(msg)
		{
			// Zero is the code for a session error that has no specific code.
			ErrorCode = 0;
		}

		public SessionException(string msg, int errorCode) : base(msg)
		{
			ErrorCode = errorCode;
		}
		
		/// <summary>
		/// Error code
		/// </summary>
		public int ErrorCode
		{
			get;
			set;
		}
	}

	
	/// <summary>
	/// Exception representing an error with the Backend-Licence
	/// </summary>
	public class LicenseException : Exception
	{
		/// <summary>
		/// ctor
		/// </summary>
		public LicenseException(string msg)
			: base(msg)
		{
		}


		/// <summary>
		/// Both flags may be set together; the message-only constructor leaves both false.
		/// </summary>
		public LicenseException(bool invalidLicense, bool expiredLicense, string msg) : base(msg)
		{
			InvalidLicense = invalidLicense;
			ExpiredLicense = expiredLicense;
		}

		/// <summary>
		/// The license is invalid
		/// </summary>
		public bool InvalidLicense
		{
			get;
			set;
		}

		/// <summary>
		/// The license has expired
		/// </summary>
		public bool ExpiredLicense
		{
			get;
			set;
		}
	}

	/// <summary>
	/// This exception indicates a permission error!
	/// </summary>
	public class PermissionException : Exception
	{
		/// <summary>
		/// ctor
		/// </summary>
		public PermissionException(ResourceTypes resourceType, long? resourceID, UserRightTypes rightType, string msg) : base(msg)
		{
			ResourceType = resourceType;
			// Null means the check was about the resource type in general rather than one entity.
			ResourceID = resourceID;
			RightType = rightType;
		}

		/// <summary>
		/// With this constructor ResourceType and RightType keep their default enum values and
		/// ResourceID is null, so they do not identify what was denied.
		/// </summary>
		public PermissionException() : base("Not enough permissions!")
		{
		}


		public ResourceTypes ResourceType
		{
			get;
			set;
		}

		public long? ResourceID
		{
			get;
			set;
		}

		public UserRightTypes RightType
		{
			get;
			set;
		}
	}


	/// <summary>
	/// This exception indicates an entity is locked
	/// </summary>
	public class LockedException : Exception
	{
		/// <summary>
		/// ctor
		/// </summary>
		public LockedException(EntityTypes et, long id, string msg) :
			base(msg)
		{
			EntityType = et;
			// Callers can use the type and id to tell which entity is locked without parsing the
			// message.
			EntityID = id;
		}

		/// <summary>
		/// entity type
		/// </summary>
		public EntityTypes EntityType
		{
			get;
			set;
		}

		/// <summary>
		/// entity id
		/// </summary>
		public long EntityID
		{
			get;
			set;
		}
	}


	/// <summary>
	/// Exception indicating an error on saving: The entity was not present in the database (update without version number, or delete)
	/// </summary>
	public class EntityNotPresentException : Exception
	{
		/// <summary>
		/// Raised when saving finds no matching row, which covers an update without a version
		/// number or a delete.
		/// </summary>
		public EntityNotPresentException(string message) : base(message)
		{
		}

		public EntityNotPresentException() : base("Entity not present in database!")
		{
		}
	}

	/// <summary>
	/// Exception indicating an error on saving: The version number was different from the one in the database
	/// </summary>
	public class InvalidVersionNumberException : Exception
	{
		/// <summary>
		/// Raised when the stored version differs from the one sent, meaning another save happened
		/// first.
		/// </summary>
		public InvalidVersionNumberException(string message) : base(message)
		{
		}

		public InvalidVersionNumberException() : base("Version number invalid!")
		{
		}
	}

	/// <summary>
	/// Exception indicating an error in the input data
	/// </summary>
	public class InvalidInputDataException : Exception
	{
		/// <param name="errorCode">Errorcode</param>
		/// <param name="message"></param>
		public InvalidInputDataException(int errorCode, string message)
			: base(message)
		{
			ErrorCode = errorCode;
		}

		public InvalidInputDataException() : base("Input data error")
		{
			// -500 marks an input error with no specific code; callers that pass a code choose
			// their own value.
			ErrorCode = -500;
		}
		
		/// <summary>
		/// Error code
		/// </summary>
		public int ErrorCode
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Exception indicating a user tries to create an user with existing title
	/// </summary>
	public class UserAlreadyExistsException : Exception
	{
		public UserAlreadyExistsException(string username)
			: base("Username is already in use")
		{
			// The message is fixed, so the name that clashed is available only through this
			// property.
			Username = username;
		}

		/// <summary>
		/// The username already in use
		/// </summary>
		public string Username
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Exception indicating a connection error
	/// </summary>
	public class DatabaseException : Exception
	{
		public DatabaseException(string msg) : base(msg)
		{
		}

		public DatabaseException() : base("Database connection error")
		{
		}
	}

	/// <summary>
	/// Exception indicating the wrong password was entered
	/// </summary>
	public class InvalidPasswordException : Exception
	{
		public InvalidPasswordException(string msg) : base(msg)
		{
		}

		public InvalidPasswordException()
			: base("Invalid password")
		{
		}
	}
}
