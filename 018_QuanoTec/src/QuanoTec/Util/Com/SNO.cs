/*
 * Provides a constant of thirty-two zero characters and a property that formats a fresh random
 * Guid with a resource-supplied format string.
 */
using System;

namespace QuanoTec.Util.Com;

#pragma warning disable
  
/// <summary>
/// 序列号
/// </summary>
public class SNO {
  
  public const string ZERO        = "00000000000000000000000000000000";

  /// <summary>
  /// 新序列号
  /// </summary>
  public static string NEW {
    get {
      return (Guid.NewGuid()).ToString(Core2.ResourceKeys.akct());
    }
  }
  
  
}
