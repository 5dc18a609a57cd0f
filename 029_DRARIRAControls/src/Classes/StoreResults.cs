namespace DRARIRA.Controls.Classes;

/// <summary>
/// What an edit form's Store() did. The grids keep the editor open on Failed and reload after Success.
/// Names that callers spell several ways share a value.
/// </summary>
public enum TypeOfStoreResult
{
    None = 0, Default = 0, Cancelled = 0,

    Success = 1, Saved = 1, OK = 1, Ok = 1, Successful = 1, DoneAddOrEdit = 1, FromStore = 1, Stored = 1, Store = 1,
    StoredData = 1, SaveSuccess = 1, SaveSucceed = 1, SaveDone = 1, SAVED = 1, Succeeded = 1, Successed = 1,
    Successfull = 1, Successfully = 1, SuccessfullySaved = 1, SavedSuccessfully = 1, SuccessSaved = 1,
    Saving_was_successful = 1, Store_Succeeded = 1, StoreOk = 1, IsOk = 1, IsSaved = 1, DataIsSaved = 1, DataSaved = 1,
    ModifySuccessfully = 1, Updated = 1, Successful_WithChanges = 1, Changed = 1, SomeDataChanged = 1, ItemAdded = 1,
    Yes = 1, success = 1, Done = 1, Save = 1, OkCloseDetails = 1, CloseEditFormAfterStore = 1, Ready = 1,

    Failed = 2, Error = 2, Fail = 2, ERROR = 2, NotValid = 2, Cancel = 2, FailedNoDeleteInformation = 2, Failure = 2,
    IsFailed = 2, IsError = 2, Errored = 2, ErrorOccured = 2, ErrorDuringSave = 2, ExceptionError = 2, ActionFailed = 2,
    CommonError = 2, SaveFailed = 2, StoreError = 2, storage_error = 2, NotSaved = 2, NotStored = 2, DataIsNotSaved = 2,
    NotDataSaved = 2, NOK = 2, No = 2, EducationFailure = 2, ValidateError = 2, RequiredInputMissing = 2,
    MissingData = 2, ErrorTakePopup = 2, DataWarning = 2, Abort = 2, CancelStore = 2, MsgBoxCancel = 2,
    DoNotCloseEditFormAfterStore = 2,

    NoChanges = 3, NotChanged = 3, NoChanged = 3, NoChange = 3, Nothing = 3, NothingChanged = 3, NothingToDo = 3,
    NothingToSave = 3, NothingToStore = 3, NotNeeded = 3, NoNeedStore = 3, NoNeedToSave = 3, NotNeccessarySave = 3,
    no_storing_necessary = 3, NoSave = 3, NoStore = 3, StoreNothing = 3, NoData = 3, noData = 3, NotData = 3,
    NoDataChanged = 3, NoDataIsChanged = 3, NoDataToSave = 3, NoDataToStore = 3, DataIsNotChanged = 3,
    DataIsSame = 3, TheDataIsTheSame = 3, NoEntrys = 3, NONE = 3, NOT_chanded = 3, NO_Changes = 3, NoChangesMade = 3,
    NoChangedDataFound = 3, NoChangeToSave = 3, NoChangeToStore = 3, NoRequestedChange = 3, ModelIsUnchanged = 3,
    UnchangedData = 3, IsUnchanged = 3, NotSavedUnchanged = 3, NotFoundAnythingToSave = 3, InformationNotFound = 3,
    SuccessWithoutChanges = 3, SavedNotPossible = 3, ReportToParent = 3, HasNoRight = 3, NotExecuted = 3,
    CanceledByUser = 3, OPERATION_CANCELED_BY_USER = 3, ErrorOrNothingToChange = 3,

    /// <summary>Stored, and the tree must be reloaded.</summary>
    TreeChanged = 4, SuccessWithNavigate = 4,
}

/// <summary>
/// What an edit form's Cancel() decided. The grids stay in edit mode on GoBack and store first on CloseGrid.
/// Names that callers spell several ways share a value.
/// </summary>
public enum TypeOfCancelResult
{
    Init = 0, Default = 0, Error = 0, ActionFailed = 0, Aborted = 0,

    /// <summary>Nothing changed, or the changes are discarded: the editor closes.</summary>
    NotShow = 1, Canceled = 1, Cancelled = 1, NoCancel = 1, ApproveButNotSaved = 1, NoChanges = 1, NoDataChanged = 1,
    noData = 1, NothingToDo = 1, NothingOpen = 1, OK = 1, SuccessfullyClosed = 1, CancelUnChanged = 1,
    ReportToParent = 1, Save = 1,

    /// <summary>Back to editing.</summary>
    GoBack = 2, False = 2, NotValid = 2, CancelAndStayOnFormW = 2, Cancel = 2,

    /// <summary>Store the changes, then close.</summary>
    CloseGrid = 3, True = 3, Successful = 3, CancelAndNavigateBack = 3, SaveAndContinueEdit = 3,
}
