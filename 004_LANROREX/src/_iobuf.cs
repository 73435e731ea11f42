/// <summary>
/// The C runtime's FILE, reached by pointer only (Module1.ejg, CalibrationDatabase).
/// </summary>
internal struct _iobuf
{
}
