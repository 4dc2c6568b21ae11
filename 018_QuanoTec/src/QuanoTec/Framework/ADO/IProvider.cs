using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace QuanoTec.Framework.ADO
{
    /// <summary>
    /// Parameters added to a provider stay on it until ClearParameters, so leftover parameters
    /// carry over to later commands.
    /// </summary>
    public interface IProvider
    {
        int CommandTimeout { get; set; }
        string ConnectionString { get; set; }

        char ParameterTag { get; }
        /// <summary>
        /// 添加参数(动词)
        /// </summary>
        void AddParameter(string paramName, object obj);

        void AddParameter(string paramName, object obj, ParameterDirection paramDirc);
        /// <summary>
        /// In ADO.NET, paramSize becomes DbParameter.Size. Output and variable-length parameters
        /// need it as their buffer length.
        /// </summary>
        void AddParameter(string paramName, object obj, ParameterDirection paramDirc, int paramSize);

        /// <summary>
        /// 备用重载
        /// </summary>
        void AddParameter(string paramName, object obj, ParameterDirection paramDirc, int paramSize, DbType oleDbType);

        /// <summary>
        /// 添加输出参数
        /// </summary>
        void AddParameterOut(string paramName);

        /// <summary>
        /// 添加输出参数
        /// </summary>
        void AddParameterOut(string paramName, object obj);

        DbTransaction BeginTransaction();

        /// <summary>
        /// 清除对象中的参数列表
        /// </summary>
        void ClearParameters();

        /// <summary>
        /// The clone gets its own connection string. keepParameters decides whether the current
        /// parameter list goes with it.
        /// </summary>
        IProvider Clone(bool keepParameters, string strConnection);

        void Close();

        /// <summary>
        /// 获取返回读取对象
        /// </summary>
        IDataReader ExecDataReader(string commandText);

        /// <summary>
        /// 获取返回DataSet类型的数据集
        /// </summary>
        DataSet ExecDataSet(string commandText);

        #region 执行语句，并返回Hashtable或者List<Hashtable>, key字母大小写，由系统选择，建议key不分大小写处理

        /// <summary>
        /// 执行并返回Hashtable, Key大小写区分
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        Hashtable ExecHashtable(string commandText);

        /// <summary>
        /// 执行并返回Hashtable, 根据参数返回key的大小写
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="keyLower"></param>
        /// <returns></returns>
        Hashtable ExecHashtable(string commandText, bool keyLower);

        /// <summary>
        /// 执行并返回List<Hashtable>, Key字母大小写区分
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        List<Hashtable> ExecHashtableList(string commandText);

        /// <summary>
        /// 执行并返回List<Hashtable>, 根据参数返回Key字母大小写
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="keyLower"></param>
        /// <returns></returns>
        List<Hashtable> ExecHashtableList(string commandText, bool keyLower);


        List<T> ExecList<T>(string commandText);

        #endregion

        /// <summary>
        /// 执行语句，并返回受影响的行数
        /// </summary>
        int ExecNonQuery(string commandText);
        /// <summary>
        /// 执行语句，并返回每个语句受影响的行数
        /// </summary>
        int[] ExecNonQuery(string[] commandText);

        /// <summary>
        /// 执行存贮过程并返回记录集（void）
        /// </summary>
        object ExecProcedure(string commandText);

        /// <summary>
        /// 执行 SELECT 语句，并返回结果集中第一行的第一列，其他列或行被忽略
        /// </summary>
        object ExecScalar(string commandText);

        /// <summary>
        /// Output values exist only after execution. With a data reader, ADO.NET fills them only
        /// after the reader is closed.
        /// </summary>
        object GetParameterValue(string paramName);

        /// <summary>
        /// This follows DbConnection.GetSchema: each restrictionValues slot filters by position,
        /// and null leaves that slot open.
        /// </summary>
        DataTable GetSchema(string collectionName, string[] restrictionValues);

        /// <summary>
        /// Open and Close bracket the connection. A returned IDataReader needs the connection to
        /// stay open while it is read.
        /// </summary>
        void Open();

        /// <summary>
        /// RollBack undoes the work done under the transaction from BeginTransaction.
        /// </summary>
        void RollBack();

        /// <summary>
        /// SqlServer Oracle  MySql 可以使用DbCommandBuilder
        /// <param name="callback">用来事后检查datatable数据, return false 撤消事务</param>
        /// </summary>
        void CommandBuilderUpdate(string sqlSelect, string tableName, System.Func<DataTable, bool> callback);
    }
}
