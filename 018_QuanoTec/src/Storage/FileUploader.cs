/*
 * Uploads one file in three stages and sends three standalone file requests. UploadFileInChunks
 * sends a start request carrying the file size, then the file in slices of at most 1048576 bytes,
 * each with its byte offset, then a finish request. It stops with an error message as soon as a
 * response's status field differs from ResourceKeys.akle(). One query hash is shared by all three
 * stages and changed between them, so the order of its Add and SetValue calls shapes every
 * request. SendFileStart, SendFileStatus and SendFileFinish each send one request naming a file at
 * a fixed path, with no file bytes and no check of the reply.
 */
using System;
using MySql.Data.MySqlClient;
using Core2;

namespace Storage
    {
    class FileUploader
        {
        /// <summary>
        /// Returns ZmReturnMsg.OkMsg() only when the start request, every chunk request and the
        /// finish request all report the status ResourceKeys.akle(). Otherwise it returns ErrorMsg
        /// with a stage-specific prefix (akqv, akqz or akrb) followed by the server's message, so a
        /// caller can tell which stage failed.
        /// </summary>
        internal static com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg UploadFileInChunks()
               {
                // Base URL shared by the start, chunk and finish URLs; each stage appends its own
                // suffix to it.
                string url0 = ResourceKeys.akql();
                string startUrl = url0 + ResourceKeys.akqm();
                string fileName = ResourceKeys.akqn();
                // The same fileName builds the local path and is also sent as the file name in
                // each chunk and in the finish query.
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    fileName);
                // The size is read once here: the start request announces it, and the loop sends
                // exactly this many bytes even if the file changes during the upload.
                long size0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.GetFileSize(path0);
                // 1048576 bytes is 1 MiB, the largest slice any single chunk request carries.
                int chunkSize = 1048576;
                com.jalvanix.ixritec.appcom.common.framework.ZmHash query = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                query.Add(ResourceKeys.akjj(), ResourceKeys.akqp());
                query.Add(ResourceKeys.akjk(), ResourceKeys.akqq());
                query.Add(ResourceKeys.akjl(), ResourceKeys.akqr());
                query.Add(ResourceKeys.akqs(), size0);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash startResp = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestByConfig(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigGet(startUrl, query)));
                // Status and message are read from the same two keys, akqt and akqu, in all three
                // responses.
                String status = startResp.GetStringValue(ResourceKeys.akqt());
                String msg0 = startResp.GetStringValue(ResourceKeys.akqu());
				// A rejected start returns before any file bytes are read or sent.
				if (status != ResourceKeys.akle() )
				{
				   return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.akqv()+msg0);
				}
                String chunkUrl = url0 + ResourceKeys.akqw();
                // start0 advances by the size of the slice just sent. Example: for 2621440 bytes
                // the passes start at 0, 1048576 and 2097152, with sizes 1048576, 1048576 and
                // 524288. start0 then reaches 2621440 and the loop ends. A zero-byte file sends no
                // chunk at all.
                for (long start0 = 0; start0 < size0;) {  
                    long size1 = chunkSize;
                long start1 = start0;
                // Only the last slice can be shorter; this clamp keeps the read from running past
                // the announced size.
                if (start1 + chunkSize > size0)
                {
                    size1 = size0 - start1;
                }
                // Reads exactly size1 bytes at offset start1, so consecutive requests carry
                // adjacent, non-overlapping slices.
                byte[] data1 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.ReadBytesFromFile(path0, start1, size1);
				// query is reused on every pass. SetValue overwrites the offset and the start
				// message, so each query carries the start fields plus the current chunk's offset.
				query.SetValue(ResourceKeys.akqx(), start1);
				query.SetValue(ResourceKeys.akqy(), msg0);
				// form, files and file are rebuilt on every pass, so each request holds only the
				// current slice instead of accumulating earlier ones.
				com.jalvanix.ixritec.appcom.common.framework.ZmHash form = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				form.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
				com.jalvanix.ixritec.appcom.common.framework.ZmHashList files= new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
				com.jalvanix.ixritec.appcom.common.framework.ZmHash file = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				file.Add(ResourceKeys.akpt(), path0);
				file.Add(ResourceKeys.akjh(), fileName);
				file.Add(ResourceKeys.akqf(), 1);
				// The slice bytes go under akjg; the three Send methods below build the same kind
				// of file entry but without this key.
				file.Add(ResourceKeys.akjg(), data1);
				files.Add(file);
				form.Add(ResourceKeys.akqe(), files);
				com.jalvanix.ixritec.appcom.common.framework.ZmHash header = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				com.jalvanix.ixritec.appcom.common.framework.ZmHash config = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
				com.jalvanix.ixritec.appcom.common.framework.ZmHash chunkResp = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
				com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(), chunkUrl, query,
				form, header, config));
				String chunkStatus = chunkResp.GetStringValue(ResourceKeys.akqt());
				String msg1 = chunkResp.GetStringValue(ResourceKeys.akqu());
				// The first rejected chunk ends the method: later slices and the finish request
				// are not sent, and slices already accepted are not withdrawn.
				if (chunkStatus != ResourceKeys.akle())
				{
				    return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.akqz()+msg1);
				}
				String respstr2 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(chunkResp);
                    // Uses start1 + size1 rather than start0 + chunkSize, so the loop stops
                    // exactly at size0.
                    start0 = start1 + size1;
                }
                // The finish request goes through HttpUtil.ConfigGet like the start request, not
                // through HttpUtil.Request like the chunks.
                String finishUrl = url0 +ResourceKeys.akra();
				// The finish request reuses query. After a non-empty file it also carries the last
				// chunk's offset and the start message; after an empty file it carries only the
				// start fields. The file name is added to both.
				query.Add(ResourceKeys.akjh(), fileName);
				com.jalvanix.ixritec.appcom.common.framework.ZmHash finishResp = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestByConfig(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigGet(finishUrl, query)));
				String finishStatus = finishResp.GetStringValue(ResourceKeys.akqt());
				String msg2 = finishResp.GetStringValue(ResourceKeys.akqu());
                if (finishStatus != ResourceKeys.akle())
				{
				   return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(ResourceKeys.akrb() + msg2);
				}
				return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg();
               }
        /// <summary>
        /// Sends one request to url0 + akrc that names the file akri under the akqo directory. The
        /// form lists that file without bytes, the reply is turned into a JSON string, and no
        /// status is checked or returned.
        /// </summary>
        internal static void SendFileStart()
          {
                string url0 = ResourceKeys.akql();
                string requestUrl = url0 +ResourceKeys.akrc();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash query = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                query.Add(ResourceKeys.akrd(), 1);
                query.Add(ResourceKeys.akre(), 0);
                query.Add(ResourceKeys.akjj(), ResourceKeys.ahoz());
                query.Add(ResourceKeys.akjk(), ResourceKeys.akqq());
                query.Add(ResourceKeys.akjl(), ResourceKeys.akqr());
                // These two values are the only difference from SendFileStatus, which sends akjf
                // and akrj here.
                query.Add(ResourceKeys.akrf(), ResourceKeys.akrg());
                query.Add(ResourceKeys.akiu(), ResourceKeys.akrh());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash form = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                form.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList files = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash file = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    ResourceKeys.akri());
                file.Add(ResourceKeys.akpt(), path0);
                file.Add(ResourceKeys.akjh(), ResourceKeys.akri());
                files.Add(file);
                form.Add(ResourceKeys.akqe(), files);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash header = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash config = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string res1 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(),
                requestUrl, query, form, header, config)));
          }
        /// <summary>
        /// Builds the same request as SendFileStart to the same URL, except that akrf is set to
        /// akjf and akiu to akrj.
        /// </summary>
        internal static void SendFileStatus()
          {
                string url0 = ResourceKeys.akql();
                string requestUrl = url0 +ResourceKeys.akrc();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash query = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                query.Add(ResourceKeys.akrd(), 1);
                query.Add(ResourceKeys.akre(), 0);
                query.Add(ResourceKeys.akjj(), ResourceKeys.ahoz());
                query.Add(ResourceKeys.akjk(), ResourceKeys.akqq());
                query.Add(ResourceKeys.akjl(), ResourceKeys.akqr());
                query.Add(ResourceKeys.akrf(), ResourceKeys.akjf());
                query.Add(ResourceKeys.akiu(), ResourceKeys.akrj());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash form = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                form.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList files = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash file = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    ResourceKeys.akri());
                file.Add(ResourceKeys.akpt(), path0);
                file.Add(ResourceKeys.akjh(), ResourceKeys.akri());
                files.Add(file);
                form.Add(ResourceKeys.akqe(), files);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash header = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash config = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string res1 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(),
                requestUrl, query, form, header, config)));
          }
        /// <summary>
        /// Matches SendFileStatus in its file entry and in the akrf and akiu values, but targets
        /// url0 + akrk. The keys akjj, akjk and akjl become akrm, akhd and akrn with the same
        /// values, and akre = 0 is replaced by akrl = akjf.
        /// </summary>
        internal static void SendFileFinish()
          {
                string url0 = ResourceKeys.akql();
                string requestUrl = url0 + ResourceKeys.akrk();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash query = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                query.Add(ResourceKeys.akrd(), 1);
                query.Add(ResourceKeys.akrl(), ResourceKeys.akjf());
                query.Add(ResourceKeys.akrm(), ResourceKeys.ahoz());
                query.Add(ResourceKeys.akhd(), ResourceKeys.akqq());
                query.Add(ResourceKeys.akrn(), ResourceKeys.akqr());
                query.Add(ResourceKeys.akrf(), ResourceKeys.akjf());
                query.Add(ResourceKeys.akiu(), ResourceKeys.akrj());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash form = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                form.Add(ResourceKeys.ahqd(), ResourceKeys.akpd());
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList files = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash file = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                string path0 = com.jalvanix.ixritec.appcom.common.framework.ZmFile.Combine(ResourceKeys.akqo(),
                    ResourceKeys.akri());
                file.Add(ResourceKeys.akpt(), path0);
                file.Add(ResourceKeys.akjh(), ResourceKeys.akri());
                files.Add(file);
                form.Add(ResourceKeys.akqe(), files);
                com.jalvanix.ixritec.appcom.common.framework.ZmHash header = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.framework.ZmHash config = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                // Unlike the other two methods, the raw HttpUtil.Request result goes to HashToJson
                // without passing through GetResponseJsonHash.
                string res1 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(
                com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(ResourceKeys.akov(),
                requestUrl, query, form, header, config));
            }
        }
    }
