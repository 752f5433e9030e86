namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class Node
    {
        public Node(params object[] args)
        {
        }

        public bool CanAddDepartment { get; set; }

        public bool CanAddFolder { get; set; }

        public bool CanAddRecord { get; set; }

        public bool CanAddSection { get; set; }

        public bool CanDelete { get; set; }

        public bool CanLevelUp { get; set; }

        public bool CanMoveDown { get; set; }

        public bool CanMoveUp { get; set; }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        public dynamic DebugName { get; set; }

        public dynamic DeleteTree(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Description { get; set; }

        public ForecastEntity Entity { get; set; }

        public ForecastEntity ForecastEntity { get; set; }

        public dynamic GetParentNodeOfType(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic GetUniqueSiblingName(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic GetValidParents(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic Id { get; set; }

        public bool IsImporting { get; set; }

        public bool IsReferenced { get; set; }

        public static dynamic IsUniqueChildrenName(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic IsUniqueSiblingName(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic LevelUp(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic LoadTree(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic MoveDown(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic MoveRecordTo(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic MoveUp(params object[] args)
        {
            throw new NotImplementedException();
        }

        public string Name { get; set; }

        public int? NodeId { get; set; }

        public NodeType NodeType { get; set; }

        public dynamic OrderIndex { get; set; }

        public dynamic ParentNode { get; set; }

        public dynamic ParentNodes { get; set; }

        public static dynamic ROOT { get; set; }
    }
}
