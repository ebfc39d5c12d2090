INSERT INTO Appointments (Type, StartDate, EndDate, AllDay, Subject, Location, Description, Status, Label, ResourceID, ResourceIDs,
  ReminderInfo, RecurrenceInfo, TimeZoneId, CustomField1, CustomField2, BelgeNo, Tip)
VALUES (@Type, @StartDate, @EndDate, IFNULL(@AllDay, 0), @Subject, @Location, @Description, @Status, @Label, @ResourceID, @ResourceIDs,
  @ReminderInfo, @RecurrenceInfo, @TimeZoneId, @CustomField1, @CustomField2, @BelgeNo, @Tip);
SELECT last_insert_rowid() AS ID;
