namespace LANROREX
{
    /// <summary>
    /// A parsed reply of the target to a register request (ResponseReadMdpReg, ResponseWriteMdpRegs);
    /// FactoryOfResponse picks the kind from the message prefix.
    /// </summary>
    internal interface IResponse
    {
    }
}
