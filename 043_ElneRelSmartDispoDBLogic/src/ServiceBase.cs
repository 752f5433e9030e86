using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// Base of the read services: the database connection and the reader they work through, either
	/// opened here, handed on from another service, or given by the caller. Also the pair that
	/// encrypts the text values of custom attributes for the way between client and server.
	/// </summary>
	public class ServiceBase
	{
		/// <summary>
		/// The entities of a cache read that carry the given import key (all of them when it is null), as
		/// the server's lookups filter them by it.
		/// </summary>
		protected static List<T> WithImportKey<T>(List<T> entities, string importKey) where T : EntityBase
		{
			return importKey == null ? entities : entities.FindAll(e => e.ImportKey == importKey);
		}

		private readonly Database _db;
		private readonly BOReader _reader;

		/// <summary>
		/// Opens a connection of its own. With loadSession the user of the current WCF operation
		/// (the service base kept in its OBMENOContext) becomes the reader's current user; when
		/// there is none and throwSessionException is set, a SessionException is thrown.
		/// </summary>
		public ServiceBase(bool loadSession, bool throwSessionException)
		{
			_db = new Database();
			_reader = new BOReader(_db);
			if (loadSession) {
				ServiceBase current = OBMENOContext.Current?.ServiceBase;
				if (current != null)
					_reader.CurrentUserID = current.Reader.CurrentUserID;
				else if (throwSessionException)
					throw new SessionException("No session");
			}
		}

		/// <summary>
		/// Shares the connection and reader of another service.
		/// </summary>
		public ServiceBase(ServiceBase sb)
		{
			_db = sb._db;
			_reader = sb._reader;
		}

		public ServiceBase(Database db, BOReader reader)
		{
			_db = db;
			_reader = reader;
		}

		protected Database DB
		{
			get { return _db; }
		}

		protected BOReader Reader
		{
			get { return _reader; }
		}

		#region attribute encryption

		private const string Prefix = "enc:";

		/// <summary>
		/// The key of the attribute encryption, from the appSetting AttributeEncryptionKey (which
		/// client and server share).
		/// </summary>
		private static byte[] Key
		{
			get
			{
				using (SHA256 sha = SHA256.Create())
					return sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["AttributeEncryptionKey"] ?? ""));
			}
		}

		/// <summary>
		/// Replaces the text value of every custom attribute of the entity by its encrypted form
		/// (AES, random IV, Base64 with the prefix "enc:"); a null entity or value is left as it is,
		/// and a value already encrypted is not encrypted again.
		/// </summary>
		public static void EncryptAttributes(EntityBase entity)
		{
			if (entity != null)
				EncryptAttributes(entity.Attributes);
		}

		public static void EncryptAttributes(List<BusinessObjects.Attribute> attributes)
		{
			if (attributes == null)
				return;
			foreach (BusinessObjects.Attribute a in attributes)
				if (a.TextAttribute != null && !a.TextAttribute.StartsWith(Prefix)) {
					using (Aes aes = Aes.Create()) {
						aes.Key = Key;
						aes.GenerateIV();
						byte[] plain = Encoding.UTF8.GetBytes(a.TextAttribute);
						byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
						byte[] all = new byte[aes.IV.Length + cipher.Length];
						aes.IV.CopyTo(all, 0);
						cipher.CopyTo(all, aes.IV.Length);
						a.TextAttribute = Prefix + Convert.ToBase64String(all);
					}
				}
		}

		public static void EncryptAttributes<T>(IEnumerable<T> entities) where T : EntityBase
		{
			if (entities != null)
				foreach (T e in entities)
					EncryptAttributes(e);
		}

		/// <summary>
		/// Reverses EncryptAttributes; text values without the prefix stay as they are.
		/// </summary>
		public static void DecryptAttributes(EntityBase entity)
		{
			if (entity != null)
				DecryptAttributes(entity.Attributes);
		}

		public static void DecryptAttributes(List<BusinessObjects.Attribute> attributes)
		{
			if (attributes == null)
				return;
			foreach (BusinessObjects.Attribute a in attributes)
				if (a.TextAttribute != null && a.TextAttribute.StartsWith(Prefix)) {
					byte[] all = Convert.FromBase64String(a.TextAttribute.Substring(Prefix.Length));
					using (Aes aes = Aes.Create()) {
						aes.Key = Key;
						byte[] iv = new byte[aes.BlockSize / 8];
						Array.Copy(all, iv, iv.Length);
						aes.IV = iv;
						byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, iv.Length, all.Length - iv.Length);
						a.TextAttribute = Encoding.UTF8.GetString(plain);
					}
				}
		}

		public static void DecryptAttributes<T>(IEnumerable<T> entities) where T : EntityBase
		{
			if (entities != null)
				foreach (T e in entities)
					DecryptAttributes(e);
		}

		#endregion
	}
}
