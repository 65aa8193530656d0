using System.Runtime.InteropServices;

[assembly: Guid("DE545287-6F89-4bdd-B5E9-6828494205D8")]
