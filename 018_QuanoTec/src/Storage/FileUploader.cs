using System;
using MySql.Data.MySqlClient;
using Core2;

namespace Storage
    {
    /// <summary>
    /// Sends a file to the update server in three phases: a start request, one request per chunk,
    /// and a finish request.
    /// </summary>
    class FileUploader
        {
        /// <summary>
        /// Stops at the first response whose status is not the success value. It returns ErrorMsg
        /// with a phase prefix plus the server message, and later phases are not sent. OkMsg comes
        /// back only after all three phases succeed.
        /// </summary>
        internal static com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg UploadFileInChunks()
               {
                string url0 = ResourceKeys.akql();
                string r4 = url0 + ResourceKeys.akqm();
                string nn = ResourceKeys.akqn();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    nn);
                long size0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.GetFileSize(path0);
                // Chunk size is 1 MiB (1048576 bytes).
                int r5 = 1048576;
                com.jalvanix.ixritec.appcom.common.framework.ZmHash ic1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                ic1.Add(ResourceKeys.akjj(), ResourceKeys.akqp());
                ic1.Add(ResourceKeys.akjk(), ResourceKeys.akqq());
                ic1.Add(ResourceKeys.akjl(), ResourceKeys.akqr());
                // The file's total byte size goes with the start request.
                ic1.Add(ResourceKeys.akqs(), size0);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash ic1Resp = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestByConfig(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigGet(r4, ic1)));
                String sta = ic1Resp.GetStringValue(ResourceKeys.akqt());
                // This message from the start response is sent back with every chunk request, so
                // it must be read before the loop.
                String msg0 = ic1Resp.GetStringValue(ResourceKeys.akqu());
				if (sta != ResourceKeys.akle() )
				{
				   return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.akqv()+msg0);
				}
                String r3 = url0 + ResourceKeys.akqw();
                // start0 moves forward at the end of the body, not in the header. An empty file
                // (size0 = 0) skips the loop and goes straight to the finish request.
                for (long start0 = 0; start0 < size0;) {  
                    long size1 = r5;
                long start1 = start0;
                // Only the last chunk can be short. For example, with size0 = 2,500,000 the chunks
                // start at 0, 1,048,576 and 2,097,152, and the last one is 402,848 bytes.
                if (start1 + r5 > size0)
                {
                    size1 = size0 - start1;
                }
                byte[] data1 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.ReadBytesFromFile(path0, start1, size1);
				// ic1 is reused on every pass. SetValue overwrites the offset and the start
				// message, so each query carries the start fields plus the current chunk's offset.
				ic1.SetValue(ResourceKeys.akqx(), start1);
				ic1.SetValue(ResourceKeys.akqy(), msg0);
				// The form body is rebuilt on each pass, so it holds only the current chunk's
				// bytes, path and name.
				com.jalvanix.ixritec.appcom.common.framework.ZmHash fd1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				fd1.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
				com.jalvanix.ixritec.appcom.common.framework.ZmHashList ha1= new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
				com.jalvanix.ixritec.appcom.common.framework.ZmHash hi1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				hi1.Add(ResourceKeys.akpt(), path0);
				hi1.Add(ResourceKeys.akjh(), nn);
				hi1.Add(ResourceKeys.akqf(), 1);
				hi1.Add(ResourceKeys.akjg(), data1);
				ha1.Add(hi1);
				fd1.Add(ResourceKeys.akqe(), ha1);
				com.jalvanix.ixritec.appcom.common.framework.ZmHash null3 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				com.jalvanix.ixritec.appcom.common.framework.ZmHash null4 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				com.jalvanix.ixritec.appcom.common.framework.ZmHash bbb = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
				com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(), r3, ic1,
				fd1, null3, null4));
				String sta2 = bbb.GetStringValue(ResourceKeys.akqt());
				String msg1 = bbb.GetStringValue(ResourceKeys.akqu());
				if (sta2 != ResourceKeys.akle())
				{
				    return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.akqz()+msg1);
				}
				String respstr2 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(bbb);
                    // Advance by the bytes actually read, so the loop ends exactly at size0.
                    start0 = start1 + size1;
                }
                String r2 = url0 +ResourceKeys.akra();
				// The finish query reuses ic1. After a non-empty file it also carries the last
				// chunk's offset and the start message; after an empty file it carries only the
				// start fields. The file name is added to both.
				ic1.Add(ResourceKeys.akjh(), nn);
				com.jalvanix.ixritec.appcom.common.framework.ZmHash ic2 = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestByConfig(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigGet(r2, ic1)));
				String sta3 = ic2.GetStringValue(ResourceKeys.akqt());
				String msg2 = ic2.GetStringValue(ResourceKeys.akqu());
                if (sta3 != ResourceKeys.akle())
				{
				   return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.akrb() + msg2);
				}
				return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg();
               }
        /// <summary>
        /// Posts the path and name of the akri file without its bytes. The response is turned into
        /// JSON, but its status is not checked.
        /// </summary>
        internal static void SendFileStart()
          {
                string url0 = ResourceKeys.akql();
                string r2 = url0 +ResourceKeys.akrc();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash rid1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                rid1.Add(ResourceKeys.akrd(), 1);
                rid1.Add(ResourceKeys.akre(), 0);
                rid1.Add(ResourceKeys.akjj(), ResourceKeys.ahoz());
                rid1.Add(ResourceKeys.akjk(), ResourceKeys.akqq());
                rid1.Add(ResourceKeys.akjl(), ResourceKeys.akqr());
                rid1.Add(ResourceKeys.akrf(), ResourceKeys.akrg());
                rid1.Add(ResourceKeys.akiu(), ResourceKeys.akrh());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash ash1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                ash1.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList shl1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash sh1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    ResourceKeys.akri());
                sh1.Add(ResourceKeys.akpt(), path0);
                sh1.Add(ResourceKeys.akjh(), ResourceKeys.akri());
                shl1.Add(sh1);
                ash1.Add(ResourceKeys.akqe(), shl1);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash null1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash null2 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string res1 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(),
                r2, rid1, ash1, null1, null2)));
          }
        /// <summary>
        /// Same endpoint and body as SendFileStart; only the akrf and akiu values differ.
        /// </summary>
        internal static void SendFileStatus()
          {
                string url0 = ResourceKeys.akql();
                string r2 = url0 +ResourceKeys.akrc();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash rid1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                rid1.Add(ResourceKeys.akrd(), 1);
                rid1.Add(ResourceKeys.akre(), 0);
                rid1.Add(ResourceKeys.akjj(), ResourceKeys.ahoz());
                rid1.Add(ResourceKeys.akjk(), ResourceKeys.akqq());
                rid1.Add(ResourceKeys.akjl(), ResourceKeys.akqr());
                rid1.Add(ResourceKeys.akrf(), ResourceKeys.akjf());
                rid1.Add(ResourceKeys.akiu(), ResourceKeys.akrj());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash ash1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                ash1.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList shl1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash sh1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    ResourceKeys.akri());
                sh1.Add(ResourceKeys.akpt(), path0);
                sh1.Add(ResourceKeys.akjh(), ResourceKeys.akri());
                shl1.Add(sh1);
                ash1.Add(ResourceKeys.akqe(), shl1);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash null1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash null2 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string res1 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(),
                r2, rid1, ash1, null1, null2)));
          }
        /// <summary>
        /// Uses its own endpoint and a different set of query keys. The raw response is serialized
        /// without first being parsed into a hash.
        /// </summary>
        internal static void SendFileFinish()
          {
                string url0 = ResourceKeys.akql();
                string r2 = url0 + ResourceKeys.akrk();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash rid1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                rid1.Add(ResourceKeys.akrd(), 1);
                rid1.Add(ResourceKeys.akrl(), ResourceKeys.akjf());
                rid1.Add(ResourceKeys.akrm(), ResourceKeys.ahoz());
                rid1.Add(ResourceKeys.akhd(), ResourceKeys.akqq());
                rid1.Add(ResourceKeys.akrn(), ResourceKeys.akqr());
                rid1.Add(ResourceKeys.akrf(), ResourceKeys.akjf());
                rid1.Add(ResourceKeys.akiu(), ResourceKeys.akrj());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash ash1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                ash1.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList shl1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash sh1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    ResourceKeys.akri());
                sh1.Add(ResourceKeys.akpt(), path0);
                sh1.Add(ResourceKeys.akjh(), ResourceKeys.akri());
                shl1.Add(sh1);
                ash1.Add(ResourceKeys.akqe(), shl1);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash null1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash null2 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string res1 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(),
                r2, rid1, ash1, null1, null2));
            }
        }
    }
