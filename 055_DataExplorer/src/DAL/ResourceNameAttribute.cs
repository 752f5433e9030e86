/*
 * Attribute holding one string name, set once through its constructor.
 */
using System;

namespace DataExplorer.DAL
{
  public class ResourceNameAttribute : Attribute
  {
    public string Name { get; private set; }
    public ResourceNameAttribute(string name) { Name = name; }
  }
}
