// Stand-in for the GeneXus .NET runtime: namespaces that the program only imports. Compiled into
// the program (src/efactura.csproj), since an empty namespace is not seen from another assembly.
namespace GeneXus.Cache { }
namespace GeneXus.Controllers { }
namespace GeneXus.Core.genexus.common { }
namespace GeneXus.Cryptography { }
namespace GeneXus.Data.ADO { }
namespace GeneXus.Data.NTier.ADO { }
namespace GeneXus.Db { }
namespace GeneXus.Encryption { }
namespace GeneXus.Http.Server { }
namespace GeneXus.Metadata { }
namespace GeneXus.Printer { }
namespace GeneXus.Resources { }
namespace GeneXus.RestWrapper { }
namespace GeneXus.Search { }
namespace GeneXus.Storage { }
namespace GeneXus.XML { }
