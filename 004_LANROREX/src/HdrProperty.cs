/// <summary>
/// The HDR property a payload carries (Module1.InitHdrPropertyPayload writes it at offset 4).
/// </summary>
internal enum HdrProperty
{
}
