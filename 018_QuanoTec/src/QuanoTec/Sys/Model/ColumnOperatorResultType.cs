/*
 * None is 0, and the following members, Round through DecimalPlaceSix, run from 1 to 9.
 */
namespace QuanoTec.Sys.Model
{
    public enum ColumnOperatorResultType
    {
        None = 0,
        
        Round,

        Ceil,

        Floor,

        DecimalPlaceOne,

        DecimalPlaceTwo,

        DecimalPlaceThree,

        DecimalPlaceFour,

        DecimalPlaceFive,

        DecimalPlaceSix
    }
}
