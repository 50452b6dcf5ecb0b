/*
 * Names the out-of-work lists to purge. MinLength(1) rejects an empty list, but a null list passes
 * it.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class PurgeOutOfWorkListModel
{
  [MinLength(1)]
  public List<int> OutOfWorkRegistryIds { get; set; }
}
