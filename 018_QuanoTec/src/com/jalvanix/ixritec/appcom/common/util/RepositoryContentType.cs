/*
 * Lists repository content kinds. NA is zero, so File, Image and Html take the values 1, 2 and 3.
 */
using System.IO;


using com.jalvanix.ixritec.appcom.common.framework;
using MimeKit.IO;
using ICSharpCode.SharpZipLib.Zip;

using sharplibzip = ICSharpCode.SharpZipLib.Zip;

namespace com.jalvanix.ixritec.appcom.common.util
{
    public enum RepositoryContentType
    {
        NA = 0,File,Image,Html
    }
}
