/*
 * Keeps named in-process queues on System.Threading.Channels, shared across instances through two
 * static dictionaries keyed by queue name, one for strings and one for byte arrays. CreateQueue
 * builds an instance, runs the base CreateMessageQueue, then attaches the channel already
 * registered under that name or creates and registers a new bounded one, so a producer and a
 * consumer created with the same name and kind share one channel. Publish methods start a channel
 * write and return without waiting for it, while Get methods block the caller until a message can
 * be read. The config argument is not read by any publish or get method here.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuanoTec.Util;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Channels;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 使用C#的Channel来实现消息队列
    /// <br />
    /// 这里string队列与byte[]队列是分开的，是为了处理其他语言端传送来的byte[]缓冲区里，如果
    /// 有为\0的字符是无法转换为string的，转换之后长度就变小了
    /// </summary>
    public class MemoryMessageQueue : BaseMessageQueue
    {
        
        /// <summary>
        /// Only the field matching the isBinary flag given to CreateQueue is set; the other stays
        /// null, so calls must match the kind the queue was created with.
        /// </summary>
        Channel<byte[]>? _byteArrayChannel = null;
        Channel<string>? _stringChannel = null;

        /// <summary>
        /// 所有的字符串队列
        /// </summary>
        public static Dictionary<string, Channel<string>> AllStringChannels = new();
        
        /// <summary>
        /// 所有的byte[]队列
        /// </summary>
        public static Dictionary<string, Channel<byte[]>> AllByteArrayChannels = new();

        /// <summary>
        /// 发送一条字符串信息到消息队列服务器
        /// </summary>
        /// <param name="message"></param>
        /// <param name="config"></param>
        public override void PublishStringMessage(string message,ZmHash config)
        {
            // The async void call runs until the write has to wait, then returns. With 10000
            // messages already queued the caller goes on while the write waits in the background
            // for space.
            PublishStringMessageSelf(message, config);
        }

        /// <summary>
        /// 发送一条字符串信息到消息队列服务器
        /// </summary>
        /// <param name="message"></param>
        /// <param name="config"></param>
        public async void PublishStringMessageSelf(string message, ZmHash config)
        {
            // A bounded channel uses its default full mode, so this write waits instead of
            // dropping when the channel is full.
            await _stringChannel.Writer.WriteAsync(message);
        }

        /// <summary>
        /// 获得一条字符串消息
        /// </summary>
        /// <param name="config"></param>
        /// <returns>字符串信息</returns>
        public override string GetStringMessage(ZmHash config)
        {
            // Blocks the calling thread on .Result until a message arrives or the channel is
            // completed.
            return getMessageFromQueue(config).Result;
        }

        /// <summary>
        /// 从消息队列服务器中获取指定的消息
        /// </summary>
        /// <param name="c"></param>
        /// <returns>返回字符串消息</returns>
        private async Task<string> getMessageFromQueue(ZmHash c)
        {
            // Channel reads are first in, first out, and each message goes to one reader only, so
            // several consumers on the same name split the messages rather than each seeing all of
            // them.
            return await _stringChannel.Reader.ReadAsync();
        }

        /// <summary>
        /// 发送字节数组消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="config"></param>
        public override void PublishByteArrayMessage(byte[] message, ZmHash config)
        {
            // Same fire-and-return pattern as PublishStringMessage, on the byte[] channel.
            PublishByteArrayMessageSelf(message, config);
        }

        /// <summary>
        /// 发送字节数组消息,自己的，给Publish调用的
        /// </summary>
        /// <param name="message"></param>
        /// <param name="config"></param>
        public async void PublishByteArrayMessageSelf(byte[] message, ZmHash config)
        {
            await _byteArrayChannel.Writer.WriteAsync(message);
        }

        /// <summary>
        /// 获得一条字节数组消息
        /// </summary>
        /// <param name="config"></param>
        /// <returns>返回字节数组消息</returns>
        public override byte[] GetByteArrayMessage(ZmHash config)
        {
            // Blocks the calling thread until a byte[] message can be read from the shared
            // channel.
            return GetByteArrayMessageSelf(config).Result;
        }

        /// <summary>
        /// 获得一条字节数组消息,自己的，是给GetByteArrayMessage用的
        /// </summary>
        /// <param name="config"></param>
        /// <returns>返回字节数组消息</returns>
        public async Task<byte[]> GetByteArrayMessageSelf(ZmHash config)
        {
            return await _byteArrayChannel.Reader.ReadAsync();
        }

        /// <summary>
        /// 创建消息队列对象
        /// </summary>
        /// <param name="queueName">消息队列的名字</param>
        /// <param name="isProducer">消息队列是否是生产者</param>
        /// <param name="isBinary">消息队列是不是二进制队列</param>
        /// <param name="config">消息队列的配置参数</param>
        /// <returns>消息队列对象</returns>
        public static BaseMessageQueue CreateQueue(string queueName, bool isProducer, bool isBinary, ZmHash config)
        {
            MemoryMessageQueue q = new MemoryMessageQueue();
            // The base setup runs before a channel is attached, so nothing it does can use the
            // channel fields yet.
            q.CreateMessageQueue(queueName, isProducer, isBinary, config);
            if (isBinary)
            {
                // The lock makes the check-and-add one step, so two threads creating the same name
                // get one shared channel instead of both calling Add, which throws on a duplicate
                // key.
                lock (AllByteArrayChannels)
                {
                    if (AllByteArrayChannels.ContainsKey(queueName))
                    {
                        q._byteArrayChannel = AllByteArrayChannels[queueName];
                    }
                    else
                    {
                        // Capacity 10000 with the default wait mode; the byte and string
                        // dictionaries are separate, so one name can have both a string and a
                        // byte[] channel.
                        Channel<byte[]> channel = Channel.CreateBounded<byte[]>(10000);
                        AllByteArrayChannels.Add(queueName, channel);
                        q._byteArrayChannel = channel;
                    }
                }
            }
            else
            {
                lock (AllStringChannels)
                {
                    if (AllStringChannels.ContainsKey(queueName))
                    {
                        q._stringChannel = AllStringChannels[queueName];
                    }
                    else
                    {
                        // New string channel, same capacity and full mode as the byte[] one,
                        // registered so later CreateQueue calls with this name reuse it.
                        Channel<string> channel = Channel.CreateBounded<string>(10000);
                        AllStringChannels.Add(queueName, channel);
                        q._stringChannel = channel;
                    }
                }
            }
            return q;
        }


        /// <summary>
        /// Works only on channels it creates locally and touches no instance field or static
        /// dictionary.
        /// </summary>
        public async void Test()
        {
            //创建容量为10000的Channel
            Channel<string> channel = Channel.CreateBounded<string>(10000);
            //设置Channel当中数据满了之后Writer的等待情况
            Channel<string> channel2 = Channel.CreateBounded<string>(
                                        new BoundedChannelOptions(10000)
                                        { FullMode = BoundedChannelFullMode.Wait }
                                        );

            //向Channel中写入数据
            await channel.Writer.WriteAsync(Core2.ResourceKeys.anfn());

            //方式1通过Channel的Reader接收一个数据
            string readData = await channel.Reader.ReadAsync();

            //方式2通过Channel的异步枚举器ReadAllAsync获取其中所有的数据
            await foreach (string data in channel.Reader.ReadAllAsync())
            {
                Console.WriteLine(data);
            }

            // ReadAsync throws ChannelClosedException once the writer is completed and no items
            // remain.
            try
            {
                while (!channel.Reader.Completion.IsCompleted)
                {
                    readData = await channel.Reader.ReadAsync();
                    Console.WriteLine(readData);
                }
            }
            catch (ChannelClosedException)
            {
                Console.WriteLine(Core2.ResourceKeys.bogn());
            }
        }
    }
}
