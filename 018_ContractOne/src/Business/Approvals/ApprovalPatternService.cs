/*
 * Stores, loads, updates and deletes approval patterns as a tree: a pattern holds ranges in
 * RangesWithLevels, each range holds ApprovalLevels, and each level holds Approvers, with one
 * repository for each depth. Add writes the pattern first and then works down through the tree,
 * calling SetKey after each parent insert and before its children are written. Update sorts the
 * incoming children against the stored ones by Id into remove, update and add lists at the range,
 * level and approver depths. Remove deletes each range and level with its approvers, then the
 * pattern. Child errors are gathered in an Exceptions collection and thrown once the walk has
 * finished.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Approvals;
using System;
using System.Collections.Generic;
using System.Linq;
using IApprovalPatternService = ContractOne.Domain.Services.Approvals.IApprovalPatternService;

namespace ContractOne.Business.Approvals
{
    public class ApprovalPatternService : IApprovalPatternService
    {
        private readonly IApprovalPatternRepository _approvalPatternRepository;
        /// <summary>
        /// Only ValidateRemove uses the flow service, to find approval processes that still point
        /// at a pattern.
        /// </summary>
        private readonly IApprovalFlowService _approvalFlowService;
        private readonly IApprovalRangeRepository _approvalRangeRepository;
        private readonly IApprovalLevelRepository _approvalLevelRepository;
        private readonly IApprovalUserRepository _approvalUserRepository;

        public ApprovalPatternService(IApprovalPatternRepository repository, IApprovalFlowService approvalFlowService, IApprovalRangeRepository approvalRangeRepository, IApprovalLevelRepository approvalLevelRepository, IApprovalUserRepository approvalUserRepository)
        {
            _approvalPatternRepository = repository;
            _approvalFlowService = approvalFlowService;
            _approvalRangeRepository = approvalRangeRepository;
            _approvalLevelRepository = approvalLevelRepository;
            _approvalUserRepository = approvalUserRepository;
        }

        /// <summary>
        /// A new pattern is checked against the pattern currently in effect for the same PlaceId.
        /// It must have at least one range. Any error found so far is thrown before anything is
        /// written.
        /// </summary>
        public ApprovalPattern Add(ApprovalPattern pattern)
        {
            if (pattern == null || pattern.PlaceId <= 0)
            {
                throw new ContractOneException(MessageSystem.InvalidApprovalPattern);
            }
            var exceptions = new Exceptions();
            var patternInDb = _approvalPatternRepository.GetEffectivePattern(pattern.PlaceId);
            exceptions = pattern.Validate(patternInDb);

            if (pattern == null || pattern.PlaceId <= 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidApprovalPattern));
            }

            // the ranges are stored with their levels: a pattern without them is refused before its header is written
            if (pattern.RangesWithLevels == null || pattern.RangesWithLevels.Count == 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.NoRanges));
            }

            // Nothing has reached a repository yet, so a refused pattern leaves no rows behind.
            if (exceptions.HasExceptions()) throw exceptions;


            // The result of this second Validate call becomes the collection that every range's
            // errors are joined into.
            exceptions = pattern.Validate(patternInDb);
            _approvalPatternRepository.Add(pattern);


            // SetKey is called after the header insert and before any range is written.
            pattern.SetKey();

            // A range's errors do not stop the loop. Every range is written, and the joined errors
            // are thrown only afterwards.
            pattern.RangesWithLevels.ForEach(range =>
            {
                exceptions.JoinExceptions(AddRange(range, pattern));
            });

            if (exceptions.HasExceptions()) throw exceptions;
            // The pattern is reloaded with its whole tree through GetById instead of returning the
            // object that was passed in.
            return GetById(pattern.Id);
        }

        /// <summary>
        /// Errors are returned to the caller and not thrown. A RangeId of 0 is recorded as an
        /// error, but the level and its approvers are still written.
        /// </summary>
        public Exceptions AddLevel(ApprovalLevel approvalLevel)
        {
            var exceptions = new Exceptions();
            if (approvalLevel.RangeId == 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidRangeNumber));
            }
            exceptions.JoinExceptions(approvalLevel.Validate());

            _approvalLevelRepository.Add(approvalLevel);

            approvalLevel.SetKey();

            // Each approver is validated and then added. A validation error does not keep it out
            // of the repository.
            approvalLevel.Approvers.ForEach(user =>
            {
                exceptions.JoinExceptions(user.Validate());
                _approvalUserRepository.Add(user);
            });
            return exceptions;
        }

        /// <summary>
        /// Starts from the range's own Validate result against its pattern, writes the range, calls
        /// SetKey, and then adds each level through AddLevel.
        /// </summary>
        public Exceptions AddRange(ApprovalRange approvalRange, ApprovalPattern approvalPattern)
        {
            var exceptions = approvalRange.Validate(approvalPattern);

            _approvalRangeRepository.Add(approvalRange);

            approvalRange.SetKey();

            approvalRange.ApprovalLevels.ForEach(level =>
            {
                exceptions.JoinExceptions(AddLevel(level));
            });
            return exceptions;
        }

        public ApprovalPattern First()
        {
            return _approvalPatternRepository.First();
        }

        /// <summary>
        /// Loads every pattern with its full tree using one repository call per pattern, range and
        /// level. For example, 2 patterns with 3 ranges each and 2 levels per range take 1 + 2 + 6
        /// + 12 = 21 calls.
        /// </summary>
        public List<ApprovalPattern> GetAll()
        {
            var patterns = _approvalPatternRepository.GetAll();

            patterns.ForEach(pattern =>
            {
                pattern.RangesWithLevels = _approvalRangeRepository.GetByPatternId(pattern.Id);
                pattern.RangesWithLevels.ForEach(range =>
                {

                    range.ApprovalLevels = _approvalLevelRepository.GetByRangeId(range.Id);
                    range.ApprovalLevels.ForEach(level =>
                    {
                        level.Approvers = _approvalUserRepository.GetByLevelId(level.Id);

                    });
                });
            });
            return patterns;
        }

        /// <summary>
        /// A missing Id throws a plain Exception, so callers such as Add and Remove never receive
        /// null from here.
        /// </summary>
        public ApprovalPattern GetById(int id)
        {

            var pattern = _approvalPatternRepository.GetById(id);
            if (pattern == null) { throw new Exception(); }
            pattern.RangesWithLevels = _approvalRangeRepository.GetByPatternId(pattern.Id);
            pattern.RangesWithLevels.ForEach(range =>
            {
                range.ApprovalLevels = _approvalLevelRepository.GetByRangeId(range.Id);
                range.ApprovalLevels.ForEach(level =>
                {
                    level.Approvers = _approvalUserRepository.GetByLevelId(level.Id);
                });
            });
            return pattern;
        }

        /// <summary>
        /// Loads the pattern in effect for the place together with its ranges and levels, but
        /// approvers are not loaded. Update validates incoming patterns against this result.
        /// </summary>
        public ApprovalPattern GetEffectivePatern(int plceId)
        {
            var pattern = _approvalPatternRepository.GetEffectivePattern(plceId);
            // A place with no effective pattern makes this throw, so Update fails before any
            // write.
            if (pattern == null) { throw new Exception(""); }
            pattern.RangesWithLevels = _approvalRangeRepository.GetByPatternId(pattern.Id);
            pattern.RangesWithLevels.ForEach(range =>
            {
                range.ApprovalLevels = _approvalLevelRepository.GetByRangeId(range.Id);
            });
            return pattern;
        }

        public ApprovalPattern Last()
        {
            return _approvalPatternRepository.Last();
        }

        public ApprovalPattern Next(int id)
        {
            return _approvalPatternRepository.Next(id);
        }

        public ApprovalPattern Previous(int id)
        {
            return _approvalPatternRepository.Previous(id);
        }

        /// <summary>
        /// Removal is refused when an approval process still uses the pattern. Children are deleted
        /// before the pattern header.
        /// </summary>
        public void Remove(ApprovalPattern pattern)
        {
            var exceptions = new Exceptions();
            // the pattern sent, by its Id (GetById throws when there is none)
            var patternInDb = GetById(pattern.Id);
            if (patternInDb == null)
            {
                exceptions.Add(new ContractOneException(MessageSystem.ApprovalsPedding));
            }

            if (exceptions.HasExceptions()) throw exceptions;
            // an open process refuses the removal before anything is removed
            exceptions.JoinExceptions(ValidateRemove(patternInDb));
            if (exceptions.HasExceptions()) throw exceptions;

            patternInDb.RangesWithLevels.ForEach(range =>
            {
                RemoveRange(range);
            });

            _approvalPatternRepository.remove(patternInDb);


            if (exceptions.HasExceptions()) throw exceptions;
        }


        /// <summary>
        /// Deletes the level and then every approver held in the object passed in, so the approvers
        /// must already be loaded on it.
        /// </summary>
        private void RemoveLevel(ApprovalLevel approvalLevel)
        {
            _approvalLevelRepository.Remove(approvalLevel);
            approvalLevel.Approvers.ForEach(approver =>
            {
                _approvalUserRepository.Remove(approver);
            });
        }

        /// <summary>
        /// Deletes the range and then each level in its ApprovalLevels through RemoveLevel, which
        /// also deletes that level's approvers.
        /// </summary>
        private void RemoveRange(ApprovalRange approvalRange)
        {
            _approvalRangeRepository.Remove(approvalRange);
            approvalRange.ApprovalLevels.ForEach(level =>
            {
                RemoveLevel(level);
            });
        }

        /// <summary>
        /// Validation against the effective pattern for the same PlaceId is thrown before any
        /// write. After that, the stored ranges are matched with the incoming ones by Id.
        /// </summary>
        public ApprovalPattern Update(ApprovalPattern pattern)
        {
            var exceptions = new Exceptions();
            var patternInDb = GetEffectivePatern(pattern.PlaceId);

            pattern.SetKey();
            exceptions.JoinExceptions(pattern.Validate(patternInDb));
            if (exceptions.HasExceptions()) throw exceptions;

            var rangesInDb = _approvalRangeRepository.GetByPatternId(pattern.Id);

            // For example, with stored range Ids {1, 2, 3} and incoming Ids {2, 3, 0}, range 1 is
            // removed, 2 and 3 are updated, and the range with Id 0 is added.
            var rangesToRemove = rangesInDb.Where(ranges => !pattern.RangesWithLevels.Any(aprovalRange => aprovalRange.Id == ranges.Id)).ToList();
            var rangesToUpdate = pattern.RangesWithLevels.Where(range => rangesInDb.Any(aprovalRange => aprovalRange.Id == range.Id)).ToList();
            var rangesToAdd = pattern.RangesWithLevels.Where(range => !rangesInDb.Any(aprovalRange => aprovalRange.Id == range.Id)).ToList();


            // Removals run first, then updates, then additions. Errors from the updates and
            // additions are collected and thrown only after the header update below.
            rangesToRemove.ForEach(range =>
            {
                RemoveRange(range);
            });
            rangesToUpdate.ForEach(range =>
            {
                exceptions.JoinExceptions(UpdateRange(range, pattern));
            });
            rangesToAdd.ForEach(range =>
            {
                exceptions.JoinExceptions(AddRange(range, pattern));
            });


            _approvalPatternRepository.Update(pattern);

            if (exceptions.HasExceptions()) throw exceptions;

            return pattern;
        }

        /// <summary>
        /// Same shape as AddLevel. A RangeId of 0 is recorded and the level is still updated.
        /// Approvers are then matched with the stored ones by Id, and the errors are returned.
        /// </summary>
        public Exceptions UpdateLevel(ApprovalLevel approvalLevel)
        {
            var exceptions = new Exceptions();
            if (approvalLevel.RangeId == 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidRangeNumber));
            }
            exceptions.JoinExceptions(approvalLevel.Validate());

            _approvalLevelRepository.Update(approvalLevel);

            approvalLevel.SetKey();

            var approverInDataBase = _approvalUserRepository.GetByLevelId(approvalLevel.Id);
            // Stored approvers whose Id is missing from the incoming list are deleted. Matching
            // Ids are updated, and the rest are added as new.
            var approversToRemove = approverInDataBase.Where(approver => !approvalLevel.Approvers.Any(u => u.Id.Equals(approver.Id))).ToList();
            var approversToUpdate = approvalLevel.Approvers.Where(approver => approverInDataBase.Any(u => u.Id.Equals(approver.Id))).ToList();
            var approversToAdd = approvalLevel.Approvers.Where(approver => !approverInDataBase.Any(u => u.Id.Equals(approver.Id))).ToList();

            approversToRemove.ForEach(approver =>
            {
                _approvalUserRepository.Remove(approver);
            });
            approversToUpdate.ForEach(approver =>
            {
                exceptions.JoinExceptions(approver.Validate());
                _approvalUserRepository.Update(approver);
            });
            approversToAdd.ForEach(approver =>
            {
                exceptions.JoinExceptions(approver.Validate());
                _approvalUserRepository.Add(approver);
            });
            return exceptions;
        }

        /// <summary>
        /// A PatternId of 0 is recorded as RequiredCod, but the range is still validated and
        /// updated. Its levels are then matched by Id in the same way as ranges in Update.
        /// </summary>
        public Exceptions UpdateRange(ApprovalRange approvalRange, ApprovalPattern approvalPattern)
        {
            var exceptions = new Exceptions();
            if (approvalRange.PatternId == 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.RequiredCod));
            }
            exceptions.JoinExceptions(approvalRange.Validate(approvalPattern));
            _approvalRangeRepository.Update(approvalRange);
            var levelInDb = _approvalLevelRepository.GetByRangeId(approvalRange.Id);
            var levelsToRemove = levelInDb.Where(level => !approvalRange.ApprovalLevels.Any(u => u.Id.Equals(level.Id))).ToList();
            var levelsToUpdate = approvalRange.ApprovalLevels.Where(level => levelInDb.Any(u => u.Id.Equals(level.Id))).ToList();
            var levelsToAdd = approvalRange.ApprovalLevels.Where(level => !levelInDb.Any(u => u.Id.Equals(level.Id))).ToList();

            // Levels removed here go through RemoveLevel, so their approvers are deleted too.
            levelsToRemove.ForEach(level =>
            {
                RemoveLevel(level);
            });

            levelsToUpdate.ForEach(level =>
            {
                exceptions.JoinExceptions(UpdateLevel(level));
            });

            levelsToAdd.ForEach(level =>
            {
                exceptions.JoinExceptions(AddLevel(level));
            });


            return exceptions;
        }

        /// <summary>
        /// Any exception from the repository is turned into false, so a failing query and a
        /// negative answer look the same to the caller.
        /// </summary>
        public bool ValidateDocumentQuery(string criterio, int documentId)
        {
            try
            {
                return _approvalPatternRepository.ValidateDocumentQuery(criterio, documentId);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the repository call completes without throwing. The result of the
        /// query itself is not passed back.
        /// </summary>
        public bool ValidateQuery(string criterion)
        {
            try
            {
                _approvalPatternRepository.ValidateQuery(criterion);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Counts approval flows that match the pattern's Id, PlaceId and CompanyId. Any count
        /// other than zero adds ExistentProcess.
        /// </summary>
        public Exceptions ValidateRemove(ApprovalPattern approvalPattern)
        {
            Exceptions exceptions = new Exceptions();
            if (_approvalFlowService.CountBy(c => c.PatternId == approvalPattern.Id && c.PlaceId == approvalPattern.PlaceId && c.CompanyId == approvalPattern.CompanyId) != 0)
            {
                exceptions.Add(new ContractOneException(MessageSystem.ExistentProcess));
            }
            return exceptions;
        }


    }
}
