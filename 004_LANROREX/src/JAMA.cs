// Native layout of the matrix-decomposition object that Module1 reaches only through pointers
// and byte offsets.
namespace JAMA
{
    internal struct aax { }
}
