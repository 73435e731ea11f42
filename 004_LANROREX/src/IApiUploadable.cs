namespace LANROREX
{
	/// <summary>
	/// Objects that can push themselves to a device as a preview or as persisted state.
	/// </summary>
	public interface IApiUploadable
	{
		/* Uploads self to preview of mdp, becomes uploaded content as soon as "save to target" occurs */
		void UploadSelf(IApiDevice device);

		/// <summary>
		/// Persists the state on the device, rather than only previewing it.
		/// </summary>
		void SaveToTarget(IApiDevice device);
	}
}
