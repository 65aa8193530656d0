namespace TELBEZO.Revit.UserControls
{
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// <see cref="ParameterizedNamingData"/> is a class that uses information from a logical
    /// configuration to build naming data to be used in a naming convention. It is utilized heavily
    /// by different views in a number of related control types that call different parameterized
    /// naming states.
    /// </summary>
    public class ParameterizedNamingData
    {
        /// <summary>
        /// This is searched for values for the component at position 1.
        /// </summary>
        private NamingParameterDS firstSourceParametersList;

        /// <summary>
        /// This is searched for values for the component at position 2.
        /// </summary>
        private NamingParameterDS secondSourceParametersList;

        /// <summary>
        /// The order of this list sets the order of the components in the composed name.
        /// </summary>
        private NamingParameterDS selectedParameters;

        private string customText1;

        private string customText2;

        /// <summary>
        /// This is placed between consecutive name components. When it is empty, the components run
        /// together.
        /// </summary>
        private string nameComponentSeparator;

        private string additionalSuffix;

        private bool appendDateAndTimeStamp;

        private string dateFormat;

        /// <summary>
        /// This lists the characters to be replaced by ReplaceInvalidNameCharsWith. An empty
        /// replacement string means those characters are removed.
        /// </summary>
        private char[] invalidNameCharacters;

        private string replaceInvalidNameCharsWith;

        private string eventLoggingSourceDescription;

        private string sourceParameters1Description;

        private string sourceParameters2Description;

        private string selectedParametersDescription;

        /// <summary>
        /// This works together with the discard flag. One flag governs parameters that are found
        /// but have no value, and the other governs parameters missing from the source lists.
        /// </summary>
        private bool useParamNameInBracketsIfNoValueFound;
        
        private bool discardParametersNotFoundInSourceList;

        /// <summary>
        /// Gets or sets the list of source parameters to be searched when trying to find one to
        /// place in the name component at position 1.
        /// </summary>
        /// <value>The first source parameters list.</value>
        public NamingParameterDS FirstSourceParametersList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.firstSourceParametersList;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.firstSourceParametersList = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of source parameters to be searched when trying to find one to
        /// place in the name component at position 2.
        /// </summary>
        /// <value>The second source parameters list.</value>
        public NamingParameterDS SecondSourceParametersList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.secondSourceParametersList;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.secondSourceParametersList = value;
            }
        }

        /// <summary>
        /// Gets or sets the ordered list of naming parameters to include in a name after finding
        /// them in the source tables.
        /// </summary>
        /// <value>The selected parameters.</value>
        public NamingParameterDS SelectedParameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.selectedParameters;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.selectedParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets a custom text string to include if the logical naming convention indicates
        /// that one is to be used.
        /// </summary>
        /// <value>The custom text1.</value>
        public string CustomText1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.customText1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.customText1 = value;
            }
        }

        /// <summary>
        /// Gets or sets a custom text string to include if the logical naming convention indicates
        /// that one is to be used.
        /// </summary>
        /// <value>The custom text2.</value>
        public string CustomText2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.customText2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.customText2 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the character to connect single parameter strings
        /// together e.g. &quot;-&quot;.
        /// </summary>
        /// <value>The name component separator.</value>
        public string NameComponentSeparator
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.nameComponentSeparator;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.nameComponentSeparator = value;
            }
        }

        /// <summary>
        /// Gets or sets any additional suffix to add to the name.
        /// </summary>
        /// <value>The additional suffix.</value>
        public string AdditionalSuffix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.additionalSuffix;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.additionalSuffix = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to append the current date and time in the
        /// specified format to the generated name.
        /// </summary>
        /// <value>
        /// <c>true</c> if [append date and time stamp]; otherwise, <c>false</c>.
        /// </value>
        public bool AppendDateAndTimeStamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.appendDateAndTimeStamp;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.appendDateAndTimeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the date format for building the date and time stamp for the naming string,
        /// when applicable.
        /// </summary>
        /// <value>The date format.</value>
        public string DateFormat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.dateFormat;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.dateFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets an array of characters that are considered NOT valid per the conventions
        /// defining the naming parameters.
        /// </summary>
        /// <value>The invalid name characters.</value>
        public char[] InvalidNameCharacters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.invalidNameCharacters;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.invalidNameCharacters = value;
            }
        }

        /// <summary>
        /// Gets or sets the string replacing any invalid characters.
        /// </summary>
        /// <value>The replace invalid name chars with.</value>
        public string ReplaceInvalidNameCharsWith
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.replaceInvalidNameCharsWith;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.replaceInvalidNameCharsWith = value;
            }
        }

        /// <summary>
        /// Gets or sets the event logging source description.
        /// </summary>
        /// <value>The event logging source description.</value>
        public string EventLoggingSourceDescription
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.eventLoggingSourceDescription;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.eventLoggingSourceDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the additional description of source paramater list one.
        /// </summary>
        /// <value>The source parameters1 description.</value>
        public string SourceParameters1Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.sourceParameters1Description;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null is stored as an empty string, so this description is never null after
                // construction or assignment. This includes values assigned during
                // deserialization, and callers can concatenate or measure it without a null check.
                if (value == null)
                {
                    value = string.Empty;
                }

                this.sourceParameters1Description = value;
            }
        }

        /// <summary>
        /// Gets or sets the additional description of source paramater list two.
        /// </summary>
        /// <value>The source parameters2 description.</value>
        public string SourceParameters2Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.sourceParameters2Description;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null is normalized to an empty string, the same as for the first description.
                // Callers therefore never see null here.
                if (value == null)
                {
                    value = string.Empty;
                }

                this.sourceParameters2Description = value;
            }
        }

        /// <summary>
        /// Gets or sets the additional description of the selected source paramater lists.
        /// </summary>
        /// <value>The selected parameters description.</value>
        public string SelectedParametersDescription
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.selectedParametersDescription;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null is normalized to an empty string, so the selected-parameters description is
                // always a usable string.
                if (value == null)
                {
                    value = string.Empty;
                }

                this.selectedParametersDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use parameter name in brackets if no value found.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use parameter name in brackets if no value found]; otherwise, <c>false</c>.
        /// </value>
        public bool UseParamNameInBracketsIfNoValueFound
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.useParamNameInBracketsIfNoValueFound;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.useParamNameInBracketsIfNoValueFound = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to discard parameter names not found in
        /// the source parameter lists or use the parameter name instead.
        /// </summary>
        /// <value>
        /// <c>true</c> if [discard parameters not found in source list]; otherwise, <c>false</c>.
        /// </value>
        public bool DiscardParametersNotFoundInSourceList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.discardParametersNotFoundInSourceList;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.discardParametersNotFoundInSourceList = value;
            }
        }

        /// <summary>
        /// Serializes this object to XML so that it can later be reloaded.
        /// </summary>
        /// <returns>the string version of this object as XML.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToXML()
        {
            // Only public read/write properties take part in serialization. A new setting must be
            // exposed as a public property with both a getter and a setter, or it will not survive
            // a save and reload.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterizedNamingData));
            using (StringWriter stringWriter = new StringWriter())
            {
                // The XmlWriter must be disposed before the StringWriter is read. Disposing
                // flushes the writer's buffered output, and reading earlier can return truncated
                // or empty XML.
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter))
                {
                    xmlSerializer.Serialize(xmlWriter, this);
                }

                // StringWriter reports UTF-16 encoding, so the XML declaration in this string
                // names utf-16. Writing the string to a file with another encoding would make the
                // declaration disagree with the bytes.
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Deserializes this object from serialized XML string.
        /// </summary>
        /// <param name="authorizationKey">The authorization key.</param>
        /// <param name="xml">The XML to deserialize into this class.</param>
        /// <returns>the deserialized object.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ParameterizedNamingData FromXML(string authorizationKey, string xml)
        {
            // The access check runs before the XML is parsed, so a caller that fails it never
            // reaches deserialization.
            Common.CheckAccess(authorizationKey);

            // XmlSerializer creates the result through the public parameterless constructor and
            // then assigns the public read/write properties it finds in the XML. Any element
            // missing from the XML keeps the constructor default, such as an empty string, the
            // default date format, or true for the two missing-value flags.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterizedNamingData));
            using (StringReader stringReader = new StringReader(xml))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader))
                {
                    // This returns a new instance. Nothing existing is modified, and the caller
                    // must use the returned object.
                    return (ParameterizedNamingData)xmlSerializer.Deserialize(xmlReader);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterizedNamingData"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParameterizedNamingData()
        {
            // The source lists and the selected list start as empty, non-null lists. Code
            // that adds to them right after construction does not need to create them first.
            this.firstSourceParametersList = new NamingParameterDS();
            this.secondSourceParametersList = new NamingParameterDS();
            this.selectedParameters = new NamingParameterDS();
            // The text settings start empty, so by default they add no characters to a composed
            // name.
            this.customText1 = string.Empty;
            this.customText2 = string.Empty;
            this.nameComponentSeparator = string.Empty;
            this.additionalSuffix = string.Empty;
            // The stamp format starts from the shared default, so a stamp can be formatted even if
            // no format is ever chosen. AppendDateAndTimeStamp starts false, so by default no
            // stamp is added.
            this.dateFormat = DateFormats.GetDefaultDateFormat();
            this.replaceInvalidNameCharsWith = string.Empty;
            this.eventLoggingSourceDescription = string.Empty;
            this.sourceParameters1Description = string.Empty;
            this.sourceParameters2Description = string.Empty;
            this.selectedParametersDescription = string.Empty;
            // By default, a parameter with no value found is shown as its name in brackets.
            this.useParamNameInBracketsIfNoValueFound = true;
            // By default, selected parameters that are not found in the source lists are dropped
            // from the name rather than replaced by their names.
            this.discardParametersNotFoundInSourceList = true;
        }
    }
}
