// The program's base objects of its web panels: none is part of this program, so the namespace
// that prcconsultarresumenesaceptados imports is empty.
namespace GeneXus.Programs.wwpbaseobjects { }
