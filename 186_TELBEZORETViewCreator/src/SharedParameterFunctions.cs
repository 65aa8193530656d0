using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Shared parameter functions
    /// </summary>
    static partial class SharedParameterFunctions
    {
       
       

        /// <summary>
        /// Sets the value of the specified parameter equal to the specified string
        /// </summary>
        /// <param name="parameter_">Parameter to be set</param>
        /// <param name="value_">String to be set to the parameter</param>
        /// <param name="isValueString">If true, Parameter.SetValueString is used; if false, Parameter.Set is used</param>
        /// <param name="document_">Document that contains the parameter</param>
        /// <param name="transactionName_">Name of the transaction that executes the set value action</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValue( Parameter parameter_, string value_, bool isValueString, Document document_, string transactionName_ )
        {
            // Check incoming parameters
            if( parameter_ == null )
                throw new ArgumentNullException( "The given parameter");
            if( document_ == null )
                throw new ArgumentNullException( "The given" + " parameter" );
            if( String.IsNullOrWhiteSpace(transactionName_) )
                throw new ArgumentNullException( transactionName_ );

            // Each call uses a single transaction, so one parameter write is committed or nothing
            // is.
            using( Transaction transaction = new Transaction( document_, transactionName_ ) )
            {
                try
                {
                    // Start transaction
                    if( transaction.Start() == TransactionStatus.Started )
                    {
                        // SetValueString parses the text as the user sees it, in display units.
                        // Set stores the string as it is.
                        if( isValueString )
                            parameter_.SetValueString( value_ );                         // Use SetValueString because user sees different output than Parameter.Set parameter value
                        else
                            parameter_.Set( value_ );
                        transaction.Commit();
                    }
                    else
                        throw new Exception( Common.NewTransactionFailureMessage );
                }
                catch
                {
                    // Roll back only a transaction that actually started. The bare throw keeps the
                    // original exception and stack.
                    if( transaction.HasStarted() )
                        transaction.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets the Abbreviation parameter value of each view template
        /// </summary>
        /// <param name="document_">Document in which view templates are located</param>
        /// <param name="viewTemplateAbbreviationDataTable_">Data containing the view templates and corresponding abbreviations</param>
        /// <param name="viewTemplatesNotFound_">List of views template names in the abbreviation datatable for which there were no templates in the project</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewTemplateAbbreviations( Document document_, ViewCreatorDS.ViewTemplateAbbreviationDataTable viewTemplateAbbreviationDataTable_, out List< string > viewTemplatesNotFound_ )
        {
            // Check incoming parameters
            if( document_ == null )
                throw new ArgumentNullException( "The" + " parameter" );
            if( viewTemplateAbbreviationDataTable_ == null )
                throw new ArgumentNullException( "The" + " parameter" );

            // Assigned before any work so the caller always gets a list. The list is empty when
            // every template was found.
            viewTemplatesNotFound_ = new List<string>();


            using( Transaction transaction = new Transaction( document_, "Set View Template Abbreviation Values" ) )
            {
                try
                {
                    // Start transaction
                    if( transaction.Start() == TransactionStatus.Started )
                    {
                        foreach( ViewCreatorDS.ViewTemplateAbbreviationRow r in viewTemplateAbbreviationDataTable_ )
                        {
                            // Schedules are skipped because their IDs in the data table belong to
                            // the view itself, not to a template.
                            if( ViewFunctions.GetViewSchedules().ContainsKey( r.ViewTemplateId ))      // Do not set the abbreviation for ViewSchedules
                                continue;                                                           // A ViewSchedule appears to be named as a ViewTemplate but the element ID is that of the view

                            var viewTemplateId_ = new ElementId( r.ViewTemplateId );
                            var viewTemplate_ = document_.GetElement( viewTemplateId_ );
                            // Rows whose ID no longer resolves to a View are reported by name
                            // instead of throwing.
                            if( viewTemplate_ is View )
                            {
                                // This call may bind the Abbreviation parameter to the document
                                // when the template does not have it yet.
                                Parameter p_ = SharedParameterFunctions.GetAbbreviationParameter( viewTemplate_ as View );
                                // Null here means the parameter could not be found even after the
                                // attempt to add it.
                                if( null == p_ )
                                    viewTemplatesNotFound_.Add( r.View_Template );
                                else
                                {
                                    // When the abbreviation is null, an empty string is written,
                                    // so any existing value on the template is cleared.
                                    string text_ = String.Empty;
                                    if( !r.IsAbbreviationNull() )
                                        text_ = r.Abbreviation;
                                    p_.Set( text_ );
                                }
                            }
                            else
                                viewTemplatesNotFound_.Add( r.View_Template );
                        }
                        // All rows share one transaction. Either every row's value is committed,
                        // or an exception rolls back the whole table.
                        transaction.Commit();
                    }
                    else
                        throw new Exception( Common.NewTransactionFailureMessage );
                }
                catch
                {
                    if( transaction.HasStarted() )
                        transaction.RollBack();
                    throw;
                }
            }
        }        

        /// <summary>
        /// Gets the View Template parameter by checking whether the view contains the shared Abbreviation parameter, otherwise the parameter is added.
        /// </summary>
        /// <param name="view_">View template for which parameter will be returned</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Parameter GetAbbreviationParameter( View view_ )
        {
            // The cast routes the call to the private Element overload, which holds the shared
            // logic.
            return GetAbbreviationParameter( (Element)view_ );
        }

        /// <summary>
        /// Gets the level parameter by checking whether the level contains the shared Abbreviation parameter, otherwise the parameter is added.
        /// </summary>
        /// <param name="level_">Level for which parameter will be returned</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Parameter GetAbbreviationParameter( Level level_ )
        {
            // The cast routes the call to the private Element overload, which holds the shared
            // logic.
            return GetAbbreviationParameter( (Element)level_ );
        }
        
        /// <summary>
        /// Gets the BRILALIO Tool Set parameter of the project information element; if parameter does not exist, it is added
        /// </summary>
        /// <param name="document_"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Parameter GetToolSetParameter ( Autodesk.Revit.DB.Document document_)
        {
            if( document_ == null )
                throw new ArgumentNullException( "The" + " parameter" );

            var guid_ = new Guid( "0eb698ac-0bf7-4e84-a73e-713ccc206a5a" );            // BRILALIO Tool Set parameter
            var projectInfo_ = ProjectInfoFunctions.GetProjectInfoElement( document_ );
            // Without a project information element, the tool set parameter has nowhere to live.
            if( null == projectInfo_ )
                throw new Exception( string.Format("There is no Project Information element in the project. Cannot retrieve the value of the shared parameter {0}", Common.BRILALIO_TOOL_SET_PARAMETER ) );
            var parameter_ = projectInfo_.get_Parameter( guid_ );
            // The parameter is not on project information yet. Bind it from the embedded file and
            // then read it again.
            if( null == parameter_ )
            {
                // Add the shared parameter to project information
                AddToolSetParameter( document_, Common.CommandData.Application.Application );

                // Get the shared parameter
                parameter_ = projectInfo_.get_Parameter( guid_ );        
            }

            // This can still be null if the binding did not make the parameter appear on project
            // information.
            return parameter_;
        }

        #region Get parameter unit length

        /// <summary>
        /// Gets the length of the parameter.
        /// </summary>
        /// <param name="document_">Document that contains the parameter of interest</param>
        /// <param name="stringValueLength_">String value of the length</param>
        /// <param name="parameter_">Parameter of interest</param>
        /// <param name="actualLengthText_">String value of the parameter after the length was set</param>
        /// <param name="lengthNumeric_">The parameter length</param>
        /// <param name="parameterIsText_">if the parameter is a text type</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GetParameterLength ( Autodesk.Revit.DB.Document document_, string stringValueLength_, Autodesk.Revit.DB.Parameter parameter_, 
            out string actualLengthText_, out double? lengthNumeric_, out bool parameterIsText_)
        {
            // Check incoming parameters
            if( document_ == null )
                throw new ArgumentNullException( "The" + " parameter" );
            // The trial text must have content, because an empty value cannot be parsed as a
            // length.
            if( String.IsNullOrWhiteSpace( stringValueLength_ ) )
                throw new ArgumentNullException( stringValueLength_ );
            if( parameter_ == null )
                throw new ArgumentNullException( "The" + " parameter" );

            actualLengthText_ = String.Empty;
            lengthNumeric_ = null;
            parameterIsText_ = false;
            // Read the display text before any change so that it can later be compared with the
            // text produced by the trial value.
            string originalValue_ = parameter_.AsValueString();
            using( Transaction t = new Transaction( document_, "Update Length Value" ) )
            {
                try
                {
                    if( t.Start() == TransactionStatus.Started )
                    {

                        // Save old value and then add the new value
                        parameter_.SetValueString( stringValueLength_ );

                        // Get new value
                        actualLengthText_ = parameter_.AsValueString();
                        // AsDouble returns the value in internal units, not in the units of the
                        // text passed in.
                        lengthNumeric_ = parameter_.AsDouble();

                        // Undo transaction
                        t.RollBack();
                    }
                    else
                        throw new Exception( Common.NewTransactionFailureMessage );
                }
                catch
                {
                    if( t.HasStarted() )
                        t.RollBack();
                    throw;
                }
            }

            // If the length is not zero and the actual parameter text equals the original text, then it is a text parameter
            if( lengthNumeric_ != 0 && actualLengthText_.Equals( originalValue_ ) )
                parameterIsText_ = true;
        }
        #endregion       
        
        /// <summary>
        /// Gets the categories to which the Abbreviation parameter is bound
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List< BuiltInCategory > GetAbbreviationCategories()
        {
          // These categories receive the Abbreviation binding. Any that the document cannot
          // resolve are skipped when the binding is built.
          return new List< BuiltInCategory >()
          {
            BuiltInCategory.OST_Views
            , BuiltInCategory.OST_Levels
            , (BuiltInCategory)( -2000112 )
          };
        }

        /// <summary>
        /// Extracts the embedded shared parameter file to the temporary folder and returns its path
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSharedParameterFilePath()
        {
            // Get the location of the embedded shared parameter file
            var sharedParameterFile_ = string.Empty;
            // The resource name is the path prefix joined to the file name with a dot. The
            // extracted file keeps only the file name.
            var sharedParameterDefinitionPath_ = string.Format( "{0}.{1}", Common.BRILALIO_SHARED_PARAMETER_FILE_PATH_NAME, Common.BRILALIO_SHARED_PARAMETER_FILENAME );
            // The file is written to the user's temp folder, and each call overwrites it.
            string tempFile_ = Path.GetTempPath();
            ExtractEmbeddedResourceFileToPath( tempFile_, sharedParameterDefinitionPath_ );

            // Uses the same file name constant as the extraction, so this is the path that was
            // just written.
            sharedParameterFile_ = Path.Combine( tempFile_, Common.BRILALIO_SHARED_PARAMETER_FILENAME );
            // A guard in case the extraction left no file behind.
            if( !File.Exists( sharedParameterFile_ ) )
                throw new FileNotFoundException( $"Cannot find the BRILALIO shared parameters file ({sharedParameterFile_}). BRILALIO batch parameters cannot be drawn" );

            return sharedParameterFile_;
        }
        
        



        /// <summary>
        /// Adds the tool set shared parameter to the project information category with instance bindings
        /// </summary>
        /// <param name="document_">Document where parameter will be added</param>
        /// <param name="application">Application used to add the parameter</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddToolSetParameter( Document document_, Autodesk.Revit.ApplicationServices.Application application )
        {
            // An instance binding on project information, so the value is held per project.
            SharedParameterFunctions.AddSharedParameter( application, document_, GetSharedParameterFilePath(),
                Common.BRILALIO_TOOL_SET_PARAMETER, true, new List< BuiltInCategory >{ BuiltInCategory.OST_ProjectInformation }, (BuiltInParameterGroup)( -5000119 ) );


            return;
        }

        /// <summary>
        /// Gets the Abbreviation parameter for a specified document element; if parameter does not exist, it is added
        /// </summary>
        /// <param name="element_">Level or View element</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Parameter GetAbbreviationParameter( Element element_ )
        {
            // Check what you got.
            if( ! ( element_ is View ) && !( element_ is Level ))
                throw new Exception( Common.THIS_FUNCTION_ONLY_WORKS_WITH_LEVELS_AND_VIEWS );

            // Get the Abbreviation parameter
            var guid_ = new Guid( "f37cf76f-b5c6-449f-95d2-ec9d141f99b1" );
            Parameter parameter_ = element_.get_Parameter( guid_ );
            // Not bound yet. Add the binding to the document, then read the parameter again from
            // the same element.
            if( null == parameter_ )
            {
                AddParameterToViews( element_.Document, Common.CommandData.Application.Application );
                parameter_ = element_.get_Parameter( guid_ );
            }
            // May be null when the element's category was not part of the binding that was
            // created.
            return parameter_;
        }

        /// <summary>
        /// Adds a shared parameter to views with category bindings
        /// </summary>
        /// <param name="document_">Document where parameter will be added</param>
        /// <param name="application">Application used to add the parameter</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddParameterToViews( Document document_, Autodesk.Revit.ApplicationServices.Application application )
        {
            // An instance binding on views, levels and the other listed category, all in one set.
            SharedParameterFunctions.AddSharedParameter( application, document_, GetSharedParameterFilePath(),
                "Abbreviation", true, SharedParameterFunctions.GetAbbreviationCategories(), (BuiltInParameterGroup)( -5000123 ) );

            return;
        }


        /// <summary>
        /// Add Shared Parameter to specified categories with either Instance or Type bindings.
        /// </summary>
        /// <param name="application_">Revit application containing the document</param>
        /// <param name="document_">Document to which parameter will be added</param>
        /// <param name="sharedParameterDefinitionPath_">Physical location of the shared parameter definition file</param>
        /// <param name="sharedParameterName_">Name of the shared parameter</param>
        /// <param name="makeInstance_">If true, parameter will have category instance bindings; if false, type bindings.</param>
        /// <param name="builtInCategoryList_">List of categories that will contain shared parameter.</param>
        /// <param name="builtInParameterGroup_">Revit Built In Parameter group to which the shared parameter will be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddSharedParameter( Autodesk.Revit.ApplicationServices.Application application_, Document document_, string sharedParameterDefinitionPath_, string sharedParameterName_, bool makeInstance_, List< BuiltInCategory > builtInCategoryList_, BuiltInParameterGroup builtInParameterGroup_)
        {
            // Check incoming data
            if( document_ == null )
                throw new ArgumentNullException( "The" + " parameter" );
            if( application_ == null )
                throw new ArgumentNullException( "The" + " parameter" );
            if( String.IsNullOrWhiteSpace( sharedParameterDefinitionPath_ ) )
                throw new ArgumentNullException( sharedParameterDefinitionPath_ );
            if( String.IsNullOrWhiteSpace( sharedParameterName_ ) )
                throw new ArgumentNullException( sharedParameterName_ );
            if( null == builtInCategoryList_ )
                throw new ArgumentNullException( "the built in category list parameter" );

            // An empty category list cannot produce a binding, so it is rejected before the shared
            // parameter file setting is touched.
            if( builtInCategoryList_.Count == 0 )
                throw new Exception( String.Format( "The specified category list for shared parameter {0} has a count of zero, cannot add this parameter to any category", sharedParameterName_ ) );

            // Save the application's current shared parameter file so it can be restored once the
            // embedded file has been used.
            string savedSharedParameterFile_ = application_.SharedParametersFilename;

            try
            {
                application_.SharedParametersFilename = sharedParameterDefinitionPath_;
                var bindingMap_ = document_.ParameterBindings;

                // Open shared parameter file
                var definitionFile_ = application_.OpenSharedParameterFile();

                // Check for the shared parameter within the shared parameter file
                ExternalDefinition externalDefinition_ = null;
                bool parameterFound_ = false;
                // The first definition whose name matches exactly, with case, wins across all
                // groups. Later groups are not searched.
                foreach( DefinitionGroup dg_ in definitionFile_.Groups )
                {
                    foreach( Definition def_ in dg_.Definitions )
                    {
                        // Check for parameter
                        if( def_.Name.Equals( sharedParameterName_ ) )
                        {
                            parameterFound_ = true;
                            // The as cast gives null when the match is not an ExternalDefinition.
                            // That leads to the not-found exception below, even though the name
                            // was found.
                            externalDefinition_ = def_ as ExternalDefinition;
                            break;
                        }
                    }
                    if( parameterFound_ )
                        break;
                }

                // Check that definition was found
                if( null == externalDefinition_ )
                    throw new Exception( String.Format( "Cannot find shared parameter {0} in the shared parameter definition file", sharedParameterName_ ) );

                // Check if already exists
                if( null != bindingMap_[ externalDefinition_ ] )
                    return;


                // Create category set to contain shared parameter
                var categorySet_ = application_.Create.NewCategorySet();
                // Categories that cannot be resolved in this document are skipped. Only the ones
                // found are bound.
                foreach( var builtInCategory_ in builtInCategoryList_ )
                {
                    try
                    {
                        var casCategory_ = document_.Settings.Categories[ builtInCategory_ ];
                        if( null != casCategory_ )
                            categorySet_.Insert( casCategory_ );
                    }
                    catch
                    {
                        // Eat this exception; it is here because a built in category that was requested in the list 
                        // may not exist
                    }
                }

                // Add category can have two types of category bindings, instance or type.
                Binding newBinding_ = null;

                // makeInstance_ chooses the binding kind: instance when true, type when false.
                if( makeInstance_ )
                    newBinding_ = application_.Create.NewInstanceBinding( categorySet_ );
                else
                    newBinding_ = application_.Create.NewTypeBinding( categorySet_ );

                // Check not already added
                if( null == bindingMap_[ externalDefinition_ ] && document_.IsModifiable )
                    bindingMap_.Insert( externalDefinition_, newBinding_, builtInParameterGroup_ );
                else if( null == bindingMap_[ externalDefinition_ ] )
                {
                    string transactionName = String.Format( "Add {0} Shared Parameter", sharedParameterName_ );
                    using( Transaction transaction = new Transaction( document_, transactionName ) )
                    {
                        try
                        {
                            // Start transaction
                            if( transaction.Start() == TransactionStatus.Started )
                            {
                                // Insert the definition; if successful, we are in business
                                bindingMap_.Insert( externalDefinition_, newBinding_, builtInParameterGroup_ );

                                transaction.Commit();
                            }
                            else
                                throw new Exception( Common.NewTransactionFailureMessage );
                        }
                        catch
                        {
                            if( transaction.HasStarted() )
                                transaction.RollBack();
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early return when the binding
                // already exists and any exception. The application's shared parameter file
                // setting is put back each time.
                application_.SharedParametersFilename = savedSharedParameterFile_;
            }
        }

        /// <summary>
        /// Extracts a file embedded as a resource in this assembly
        /// </summary>
        /// <param name="devDirectory_">Location where the file will be extracted</param>
        /// <param name="resourceFileName_">Name of the file within the assembly</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExtractEmbeddedResourceFileToPath( string devDirectory_, string resourceFileName_ )
        {
            // Check incoming parameters
            if( string.IsNullOrWhiteSpace(devDirectory_) )
                throw new ArgumentNullException( devDirectory_ );
            if( string.IsNullOrWhiteSpace( resourceFileName_ ) )
                throw new ArgumentNullException( resourceFileName_ );

            if( Directory.Exists(devDirectory_) == false )
                throw new DirectoryNotFoundException(string.Format("Cannot find the directory: {0}", devDirectory_) );



            // A null stream means no resource with this exact name exists in this assembly.
            using( Stream s_ = Assembly.GetExecutingAssembly().GetManifestResourceStream( resourceFileName_ ) )
            {
                if( s_ == null )
                    throw new Exception( string.Format( "Cannot find the embedded resource file: {0}", resourceFileName_ ) );

                // FileMode.Create replaces any earlier copy, so the file always matches the
                // embedded resource.
                using( FileStream fs_ = new FileStream( Path.Combine( devDirectory_, Common.BRILALIO_SHARED_PARAMETER_FILENAME ), FileMode.Create ) )
                {
                    //  Loop through the embedded file and write to the new file.
                    for( int x = 0; x < s_.Length; x++ )
                        fs_.WriteByte( (byte)s_.ReadByte() );
                    fs_.Close();
                }
            }
        }
    }
}
