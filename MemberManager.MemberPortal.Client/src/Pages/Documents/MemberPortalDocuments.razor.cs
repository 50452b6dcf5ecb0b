using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.Documents;

[Route("/documents")]
[Authorize]
public partial class MemberPortalDocuments : MemberPortalDocumentsViewBase
{}
