namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 消息队列操作基类，提供消息处理能力
    /// </summary>
    public class BaseMessageQueue
    {
        /// <summary>
        /// 队列名称
        /// </summary>
        protected string queueName;

        /// <summary>
        /// Never set in this class, so it stays false unless a subclass sets it.
        /// </summary>
        protected bool hasGetMessageOk;
        /// <summary>
        /// 获取消息是否OK
        /// </summary>
        public bool getHasGetMessageOk()
        {
            return hasGetMessageOk;
        }
        /// <summary>
        /// 创建队列时队列是否成功
        /// </summary>
        protected bool createQueueOk;
        /// <summary>
        /// 创建队列是否有成功
        /// </summary>
        public bool getCreateQueueOk()
        {
            return createQueueOk;
        }
        /// <summary>
        /// 创建队列是否有错误信息
        /// </summary>
        protected string createQueueErrorMessage;
        /// <summary>
        /// 创建队列是否有错误信息
        /// </summary>
        public string getCreateQueueErrorMessage()
        {
            return createQueueErrorMessage;
        }
        /// <summary>
        /// 是否消息生产者
        /// </summary>
        protected bool isProducer;
        /// <summary>
        /// 是否采用二进制操作，否则为字符串
        /// </summary>
        protected bool isBinary;
        /// <summary>
        /// 创建消息队列
        /// </summary>
        /// <param name="queueName">队列名称</param>
        /// <param name="isProducer">是否生产者</param>
        /// <param name="isBinary">是否采用二进制操作</param>
        /// <param name="config">队列配置</param>
        public virtual void CreateMessageQueue(string queueName, bool isProducer, bool isBinary, ZmHash config) {
            // The base only records the settings and always reports success; an override that
            // skips this call leaves createQueueOk false.
            this.isBinary = isBinary;
            this.isProducer = isProducer;
            this.queueName = queueName;
            createQueueOk = true;
        }
        /// <summary>
        /// 当发生程序错误时，调用这个函数，对联接进行关闭，在解放内存资源
        /// </summary>
        public virtual void CloseQueue()
        {

        }
        /// <summary>
        /// 发送消息
        /// </summary>
        public virtual void PublishStringMessage(string message, ZmHash config)
        {

        }
        /// <summary>
        /// 发送消息
        /// </summary>
        public virtual void PublishByteArrayMessage(byte[] message, ZmHash config)
        {

        }
        /// <summary>
        /// 获取消息，在准备队列时，需要获取的路由、支持键等信息开发对应的类时进行枚取
        /// </summary>
        public virtual byte[] GetByteArrayMessage(ZmHash config)
        {
            // Null means no message was received.
            return null;
        }
        /// <summary>
        /// Hash key under which byte data is carried.
        /// </summary>
        public const string Bytes_Data_Hash_Key = "data";
        /// <summary>
        /// 获取消息，在准备队列时，需要获取的路由、支持键等信息开发对应的类时进行枚取
        /// </summary>
        public virtual string GetStringMessage(ZmHash config)
        {
            // Null means no message was received.
            return null;
        }
    }

}
