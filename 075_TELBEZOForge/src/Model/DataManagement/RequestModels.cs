namespace TELBEZO.Forge.Model.DataManagement
{
    // Named by the API interfaces only; nothing in the tree reads or fills their members.
    public class Bucket { }
    public class Buckets { }
    public class PostBuckets { }
    public class RelRef { }
    public class CreateRef { }
    public class CreateFolder { }
    public class PatchFolder { }
    public class CreateItem { }
    public class ItemCreated { }
    public class PublishItem { }
    public class ItemPublished { }
}
