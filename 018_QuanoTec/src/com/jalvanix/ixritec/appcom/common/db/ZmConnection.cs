/*
 * Pairs one DbConnection with at most one current DbTransaction and hands both to commands through
 * InitCommand. BeginTransaction needs an open connection. Commands should be initialized after it,
 * because InitCommand copies the transaction only when it runs. Commit and RollBack end the
 * transaction and clear it, and do nothing when none is active.
 */
using System.Data;
using System.Data.Common;

namespace com.jalvanix.ixritec.appcom.common.db
{
    public class ZmConnection
    {
        private DbConnection conn;

        private DbTransaction tran;

        private bool bTransaction;

        /// <summary> 连接对象 </summary>
        public DbConnection Connection { get { return conn; } set { conn = value; } }


        public ZmConnection(DbConnection con)
        {
            conn = con;         
        }

        /// <summary>
        /// 打开事务
        /// </summary>
        public void BeginTransaction()
        {
            tran = conn.BeginTransaction();
            bTransaction = true;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            // Disposing a transaction that is still open rolls it back under ADO.NET, so closing
            // without Commit discards its changes before the connection itself is disposed.
            if (conn != null)
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                if (tran != null)
                {
                    tran.Dispose();

                }
                conn.Dispose();
            }

        }

        public void Open()
        {
            // The connection is opened only when it is not already open, so repeated calls leave
            // an open connection as it is.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollBack()
        {
            if (tran != null)
            {
                tran.Rollback();
                tran.Dispose();
                tran = null;
                bTransaction = false;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            if (tran != null)
            {
                tran.Commit();
                tran.Dispose();
                tran = null;
                bTransaction = false;
            }
           
        }

        /// <summary>
        /// 初始化命令对象，将连接对象，事务对象赋值给 命令对象
        /// </summary>
        /// <param name="cmd"></param>
        public void InitCommand(DbCommand cmd)
        {
            cmd.Connection = conn;
            // Commands initialized while no transaction is active keep Transaction unset.
            if (tran != null) cmd.Transaction = tran;
        }		
    }
}
