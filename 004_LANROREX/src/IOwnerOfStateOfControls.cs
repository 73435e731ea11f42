/*
 * Saves and loads control state in a folder, with load flags for deploying and for error messages.
 */
namespace LANROREX
{
	public interface IOwnerOfStateOfControls
	{
		bool LoadStateOfControls(System.String folder, bool deploy, bool withErrorMessage);

		bool SaveStateOfControls(System.String folder);

	}
}
