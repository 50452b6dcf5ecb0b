/*
 * Returns the id of a newly created stored document, which stays Guid.Empty until it is set.
 */
using MemberManager.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    public class StoredDocumentCreatedResponse
    {
        public Guid DocumentId { get; set; } = Guid.Empty;

    }
}
