/*
 * A script error type that can carry a source position in Line and Col. Both stay 0 unless a
 * constructor fills them, either from the start of a statement's SourceDescriptor or from an ANTLR
 * RecognitionException passed as the inner exception; any other inner exception leaves them 0.
 */
using System;
using DallaRen.Expressions;

namespace DallaRen
{
    /// <summary>
    /// 脚本程序异常
    /// </summary>
    [Serializable]
    public class DallaRenException : Exception
    {
        /// <summary>
        /// 行标
        /// </summary>
        public int Line;
        /// <summary>
        /// 列标
        /// </summary>
        public int Col;

        public DallaRenException()
        {

        }

        public DallaRenException(string message)
            : base(message)
        {

        }

        public DallaRenException(string message, Statement statement)
            : base(message)
        {
            // A null statement, or one without a source descriptor, gives an exception with only
            // the message.
            if(statement != null && statement.SourceDescriptor != null)
            {
                Line = statement.SourceDescriptor.Start.Line;
                Col = statement.SourceDescriptor.Start.Column;
            }
        }

        public DallaRenException(string message, Exception innerException)
            : base(message, innerException)
        {
            if (innerException is Antlr.Runtime.RecognitionException)
            {
                var ece = innerException as Antlr.Runtime.RecognitionException;
                Line = ece.Line;
                Col = ece.CharPositionInLine;
            }
        }
    }
}
