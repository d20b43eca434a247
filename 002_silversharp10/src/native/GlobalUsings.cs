global using daltedor = sdc;

// A namespace of the C++/CLI build that CurvePointEnumerator.cs and PrimList.cs import; they use nothing from it.
namespace OS_SIL_OBJ { }
