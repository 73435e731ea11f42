/// <summary>
/// The C runtime's FILE, reached by pointer only (Module1.ReadFileByte, CalibrationDatabase).
/// </summary>
internal struct _iobuf
{
}
