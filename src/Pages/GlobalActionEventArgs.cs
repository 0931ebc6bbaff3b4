using System;

namespace MyParts.Pages
{
    /// <summary>
    /// Event data for a delete or a create-or-update of one entity, giving the action and the
    /// entity's ID.
    /// </summary>
    public class GlobalActionEventArgs : EventArgs
    {
        /// <summary>
        /// The type of action performed
        /// </summary>
        public GlobalActionType ActionType { get; private set; }
        /// <summary>
        /// Types of action performed
        /// </summary>
        public enum GlobalActionType
        {
            Delete,
            CreateOrUpdate
        }

        /// <summary>
        /// The identifier of the entity.
        /// </summary>
        public int EntityID { get; private set; }

        /// <summary>
        /// Both values are set only here; their setters are private, so they stay fixed after
        /// construction.
        /// </summary>
        public GlobalActionEventArgs(GlobalActionType actionType, int entityId)
        {
            this.ActionType = actionType;
            this.EntityID = entityId;
        }
    }
}
