using System;
using System.Linq;

namespace PelvaVo.Models;

/// <summary>
/// All the fields from <see cref="BusinessCustomer"/> that are necessary to sent SMS or other kinds of communication with them
/// </summary>
public record CustomerContactInfoRecord(Guid Id, string FirstName, string LastName, string Email, string PhoneNumber);
