// Native layouts of the numerical-toolkit arrays and matrices that Module1 reaches only through
// pointers and byte offsets.
namespace TNT
{
    internal struct aay { }
    internal struct aaz { }
    internal struct aba { }
    internal struct abb { }
    internal struct abc { }
    internal struct abd { }
    internal struct abe { }
}
