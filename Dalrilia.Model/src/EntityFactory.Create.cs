namespace Dalrilia.Model
{
    using System;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>Making new entities in the tree.</summary>
    public static partial class EntityFactory
    {
        /// <summary>A new entity of the node type's class (a plain ForecastEntity where none is written).</summary>
        internal static ForecastEntity NewEntity(NodeType nodeType)
        {
            // A plain section is one the user adds, which takes departments.
            Type type = nodeType == NodeType.Section ? typeof(CustomizableAddableSection) : GetType(nodeType);
            ForecastEntity entity = type == null || type.IsAbstract ? new ForecastEntity() : (ForecastEntity)Activator.CreateInstance(type, new object[0]);
            entity.NodeType = nodeType;
            return entity;
        }

        /// <summary>
        /// A new entity on a new node at the end of the parent's children, under a name its siblings don't use;
        /// stored at once where its parent is, so it has the id its callers take (a new forecast is opened by it).
        /// </summary>
        public static ForecastEntity CreateEntity(NodeType nodeType, Node parent, string name = null)
        {
            ForecastEntity entity = NewEntity(nodeType);
            Node node = new Node { NodeType = nodeType, ForecastEntity = entity };
            entity.Node = node;
            parent.AddChild(node);
            node.Name = entity.Name = node.GetUniqueSiblingName(name ?? "New " + nodeType);
            entity.ParentEntity = parent.ForecastEntity;
            entity.Forecast = entity as Forecast ?? parent.ForecastEntity as Forecast ?? (parent.ForecastEntity == null ? null : parent.ForecastEntity.Forecast);
            if (DalriliaDb.IsValid && (parent == Node.ROOT || parent.NodeId.HasValue))
            {
                Forecast.SaveTree(node);
            }

            return entity;
        }

        /// <summary>Forgets the loaded tree, as when another database is chosen.</summary>
        public static void ClearCache()
        {
            Node.ClearCache();
            Node.ROOT.Children.Clear();
        }
    }

    public partial class ForecastEntity
    {
        /// <summary>Takes the entity, and its node with everything below, out of the tree.</summary>
        public void Delete()
        {
            if (Node != null)
            {
                Node.DeleteTree();
            }

            IsDeleted = true;
        }
    }

    public partial class Forecast : ICanAddSection
    {
        public ForecastEntity AddSection()
        {
            return EntityFactory.CreateEntity(NodeType.Section, Node, "New Section");
        }
    }

    public partial class StandardForecast
    {
        public Node AddAssumptionsSection()
        {
            HasAssumptionsSection = true;
            return EntityFactory.CreateEntity(NodeType.Assumptions, Node, "Assumptions").Node;
        }

        public Node AddDepreciationSection()
        {
            HasDepreciationSection = true;
            return EntityFactory.CreateEntity(NodeType.Depreciation, Node, "Depreciation").Node;
        }

        public Node AddFactoringSection()
        {
            HasFactoringSection = true;
            return EntityFactory.CreateEntity(NodeType.FactoringSection, Node, "Factoring").Node;
        }
    }

    public partial class Section : ICanAddFolder, ICanAddRecord
    {
        public ForecastEntity AddFolder()
        {
            return EntityFactory.CreateEntity(NodeType.Folder, Node, "New Folder");
        }

        public ForecastEntity AddRecord()
        {
            return EntityFactory.CreateEntity(NodeType.Record, Node, "New Record");
        }

        /// <summary>Ties the section to the department, showing the gross profit percentage when asked.</summary>
        public void AddNewDepartment(int? departmentNodeId, bool showDepartmentPercentage)
        {
            Node department = Node.GetNode(departmentNodeId);
            Department = department == null ? null : department.ForecastEntity as Department;
            ShowDepartmentPercentage = showDepartmentPercentage;
        }
    }

    public partial class Folder : ICanAddFolder, ICanAddRecord
    {
        public ForecastEntity AddFolder()
        {
            return EntityFactory.CreateEntity(NodeType.Folder, Node, "New Folder");
        }

        public ForecastEntity AddRecord()
        {
            return EntityFactory.CreateEntity(NodeType.Record, Node, "New Record");
        }
    }

    /// <summary>A section the user adds (Add Section), or a department's sales or cost section: departments can be added below it.</summary>
    public partial class CustomizableAddableSection : ICanAddDepartment
    {
        public ForecastEntity AddDepartment(string name)
        {
            return EntityFactory.CreateEntity(NodeType.Department, Node, name);
        }

        /// <summary>A new section of the type under the department node, at the index among its children.</summary>
        public Section AddSection(Node department, string name, NodeType nodeType, int index)
        {
            Section section = (Section)EntityFactory.CreateEntity(nodeType, department, name);
            section.Node.MoveTo(department, index);
            return section;
        }
    }

    public partial class UserCollection
    {
        /// <summary>Takes the user out of the list, and out of the database in use.</summary>
        public bool Remove(User user)
        {
            DeleteStored(user);
            return items.Remove(user);
        }
    }

    public partial class UserGroupCollection
    {
        /// <summary>Takes the group out of the list, and out of the database in use.</summary>
        public bool Remove(UserGroup group)
        {
            DeleteStored(group);
            return items.Remove(group);
        }
    }

    public partial class EntityCollection<T>
    {
        /// <summary>Removes the item's node from the database in use, where it is stored.</summary>
        protected static void DeleteStored(ForecastEntity item)
        {
            if (item != null && item.NodeId.HasValue && DalriliaDb.IsValid)
            {
                DalriliaDb.DeleteNode(item.NodeId.Value);
            }
        }
    }

    public partial class EmployeeCollection
    {
        /// <summary>A new employee at the index.</summary>
        public Employee AddItemAt(int index)
        {
            Employee employee = new Employee { ParentEntity = this, Forecast = Forecast };
            items.Insert(Math.Max(0, Math.Min(index, items.Count)), employee);
            return employee;
        }
    }

    public partial class GoodwillParameterCollection
    {
        public System.Collections.Generic.IEnumerable<GoodwillParameter> GetgoodwillParameters()
        {
            return items;
        }
    }
}
