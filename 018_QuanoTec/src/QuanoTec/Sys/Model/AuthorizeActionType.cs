/*
 * Gives each action its own bit, 1 to 64, with the members listed out of numeric order. There is
 * no zero member, so the default value names no action.
 */
using System;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    public enum AuthorizeActionType
    {
        Access = 1,

        
        Add = 2,

        Confirm = 8,

        Delete = 16,

        DynamicVerify = 64,

        
        Edit = 4,

        Print = 32
    }
}
