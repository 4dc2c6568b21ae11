/*
 * A serializable render outcome whose explicit values 0 to 2 separate Error from the two Cd cases.
 */
using System;

namespace QuanoTec.Sys.Core.Form
{
    [Serializable]
    public enum FormRenderResult
    {

        Error = 0,

        NotExistCd = 1,

        ExistCd = 2

    }
}
