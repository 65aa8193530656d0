namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Specifies when the Capitalize function should capitalize the text
    /// </summary>
    public enum Capitalization
    {
        /// <summary>
        /// Do not change capitalization
        /// </summary>
        None,
        /// <summary>
        /// Capitalize the first character of the first word and every other character in the string
        /// </summary>
        UpperCase,
        /// <summary>
        /// Make the first character of the first word and every other character in the string lower case
        /// </summary>
        LowerCase,
        /// <summary>
        /// Capitalize the first character of the first word and every word after a space thereafter
        /// </summary>
        Title,
        /// <summary>
        /// Capitalize the first character of the first word
        /// </summary>
        Sentence
    }

    /// <summary>
    /// Values 1 and 2 are distinct bits, but the type has no Flags attribute, so combining them
    /// yields an unnamed value 3.
    /// </summary>
    public enum SearchMethod
    {
        /// <summary>
        /// Space Constrained
        /// Search Method is set to BFS:
        ///  - Search originates from the current space 
        ///  - Search first explores the breadth of current space
        ///  - Searches depth of current spaceif no viable breadth is found
        ///  - Ascends to parent spaces if current space is explored
        /// 
        /// Advantages: 
        ///  - Effiecient when searching a space populated with nested blocks
        ///  - Yeilds searches that more likely to represent the intent of the user
        /// </summary>
        Normal = 0, 
        /// <summary>
        /// Space Constrained
        /// Search Method is set to BFS:
        ///  - Search originates from the current space 
        ///  - Search first explores the breadth of current space
        ///  - Searches depth of current spaceif no viable breadth is found
        ///  
        /// Advantages: 
        ///  - Effiecient when searching a space populated with nested blocks
        ///  - Efficient for strictly searching the modelspace in a model space heavy document
        /// </summary>
        LimitToLayout = (1), //Limitng Layout don't change
       /// <summary>
       /// Normal is 0, so it cannot be tested with a bitwise check; compare it for equality
       /// instead.
       /// </summary>
       IncludeOtherDrawings = (2) //Allow other drawings
    };
}
