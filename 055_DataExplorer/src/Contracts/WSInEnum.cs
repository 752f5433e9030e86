/*
 * Two enums whose default zero members are WSError.NoError and FileSchema.Unknown.
 */
namespace Contracts
{
	public enum WSError
	{
		NoError,
		SqlError,
		XmlError,
		AuthenticationError,
		Unknown
	}

	public enum FileSchema
	{
		Unknown, V3, V4
	}
}
