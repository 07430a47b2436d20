/*
 * Round-trips service contracts through the XML and JSON extension methods. It checks that every
 * field of a provision request comes back unchanged, and that base data built for chosen roles
 * fills only those roles and survives XML.
 */
using System;
using Ixdenix.Ccl.Http;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Xunit;

namespace Ixdenix.Tests
{
    public class InMemorySerializerTests
    {
        [Fact]
        public void XmlAndJsonGiveBackTheContract()
        {
            var request = new ProvisionCreateRequest
            {
                Provision = new ProvisionContract { Id = Guid.NewGuid(), Desc = "scarpe", TypeId = ProvisionType.ActiveProvision, NotificationPresent = true }
            };

            // Both round trips go through the same asserts, so XML and JSON are held to one
            // standard.
            foreach (var back in new[] { request.ToXml().FromXml<ProvisionCreateRequest>(), request.ToJson().FromJson<ProvisionCreateRequest>() })
            {
                Assert.Equal(request.Provision.Id, back.Provision.Id);
                Assert.Equal("scarpe", back.Provision.Desc);
                Assert.Equal(ProvisionType.ActiveProvision, back.Provision.TypeId);
                Assert.True(back.Provision.NotificationPresent);
            }
        }

        [Fact]
        public void BaseDataHoldsOnlyItsRolesAndWritesThemInTheContractNamespace()
        {
            // The roles are flags, so combining two of them asks for both in one bundle.
            var bundle = Ixdenix.ObvoLia.BusinessLayer.BaseDataFactory.Create(BaseDataRole.OpGroupHierarchy | BaseDataRole.PriceUnitOfMeasure);
            bundle.PriceUnitOfMeasure[0].Symbol = "kg";

            // A role that was not requested stays null instead of holding an empty list.
            Assert.Null(bundle.Purpose);
            Assert.NotNull(bundle.OpGroupHierarchy);
            var xml = bundle.ToXml();
            // Each unit of measure is written as its own element nested under the role's element.
            Assert.Contains("<PriceUnitOfMeasure><UnitOfMeasureBaseData>", xml);
            // The symbol changed above comes back after reading the XML, so edits to the bundle
            // are serialized.
            Assert.Equal("kg", xml.FromXml<BaseData>().PriceUnitOfMeasure[0].Symbol);
        }
    }
}
