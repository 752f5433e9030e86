/*
 * Contract for types that can report the name of a material library.
 */
namespace DataExplorer.Common
{
  internal interface IModifyMaterialLibrary
  {
    string GetLibraryName();
  }
}
